using System;
using InfinitySetup;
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
    }
}
