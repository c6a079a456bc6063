using System;
using System.IO;
using InfinitySetup;
using ReleaseUpdateLib.Helpers;
using ReleaseUpdateLib.SetupDataLibProject;
using TripleDESCryptorHelper = ReleaseUpdateLib.Models.TripleDESCryptorHelper;
using Xunit;

namespace Tests.InfinitySetup
{
    public class SetupProgramTests
    {
        [Fact]
        public void EncryptedLicenceIsNotMadeWithoutTheLicenceKey()
        {
            // The licence issue and upgradation write the client's licence through this; the key
            // is not shipped, so no licence is made.
            var data = new AuthorizedData { MachineId = "M1", AuthCode = "A1" };

            Assert.Throws<InvalidOperationException>(() => new global::InfinitySetup.AuthorizationHelper().ClientXelementDataPreparationWithEncryption(data, new TripleDESCryptorHelper()));
        }

        [Fact]
        public void ReleaseUpdationOpensTheCompanyOfTheProgramsConfiguration()
        {
            // The setup's release updation (ReleasesUC) opens the company database of the ERP
            // program's configuration, which the setup writes.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Landevel.exe.config");
            string connectionString = FISetupSession._ConnectionString, server = FISetupSession.ServerName, dataBase = FISetupSession.DataBaseName;
            File.WriteAllText(path, "<configuration><connectionStrings><add name=\"Landevel\" connectionString=\"Data Source=.;Initial Catalog=Company1;User ID=u;Password=p;Connect Timeout=1\" /></connectionStrings></configuration>");
            try
            {
                FISetupSession._ConnectionString = null;

                new RelUpdationHelp().UpdateRelease();

                Assert.Equal("Company1", FISetupSession.DataBaseName);
            }
            finally
            {
                File.Delete(path);
                FISetupSession._ConnectionString = connectionString;
                FISetupSession.ServerName = server;
                FISetupSession.DataBaseName = dataBase;
            }
        }
    }
}
