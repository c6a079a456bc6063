using System;
using System.IO;
using System.Reflection;
using System.Threading;
using InfinitySetup;
using ReleaseUpdateLib.Helpers;
using ReleaseUpdateLib.SetupDataLibProject;
using TripleDESCryptorHelper = ReleaseUpdateLib.Models.TripleDESCryptorHelper;
using Xunit;

namespace Tests.InfinitySetup
{
    public class SetupProgramTests
    {
        /// <summary>Tells when an async void method (the release updation) has ended.</summary>
        private class UpdationContext : SynchronizationContext
        {
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();

            public override void OperationCompleted()
            {
                Done.Set();
            }
        }

        [Fact]
        public void EncryptedLicenceIsNotMadeWithoutTheLicenceKey()
        {
            // The licence issue and upgradation write the client's licence through this; the key
            // is not shipped, so no licence is made.
            var data = new AuthorizedData { MachineId = "M1", AuthCode = "A1" };

            Assert.Throws<InvalidOperationException>(() => new global::InfinitySetup.AuthorizationHelper().ClientXelementDataPreparationWithEncryption(data, new TripleDESCryptorHelper()));
        }

        [Theory]
        [InlineData("User ID=u;Password=p")]
        [InlineData("Integrated Security=True")]
        public void ReleaseUpdationOpensTheCompanyOfTheProgramsConfiguration(string login)
        {
            // The setup's release updation (ReleasesUC) opens the company database of the ERP
            // program's configuration, which the setup writes, and the release build passes its
            // testing-build check there, on a Windows-login database (Create New Company's) too.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Landevel.exe.config");
            string connectionString = FISetupSession._ConnectionString, server = FISetupSession.ServerName, dataBase = FISetupSession.DataBaseName;
            File.WriteAllText(path, "<configuration><connectionStrings><add name=\"Landevel\" connectionString=\"Data Source=.;Initial Catalog=Company1;" + login + ";Connect Timeout=1\" /></connectionStrings></configuration>");
            try
            {
                FISetupSession._ConnectionString = null;
                var helper = new RelUpdationHelp();
                var context = new UpdationContext();

                // A Windows login asks the cloud check first, so the updation is waited for.
                SynchronizationContext.SetSynchronizationContext(context);
                helper.UpdateRelease();
                SynchronizationContext.SetSynchronizationContext(null);
                Assert.True(context.Done.Wait(30000));

                Assert.Equal("Company1", FISetupSession.DataBaseName);
                Assert.True((bool)typeof(RelUpdationHelp).GetMethod("CheckTestingReleaseNotUpdateInCloud", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(helper, null));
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
