/*
 * Checks that the licence classes report NoLicense when no valid key is stored under the current
 * user's registry. It also checks that activation ends as MachineNotRegistered. The constructor
 * runs before each test, so every test starts with the vendor subtree deleted.
 */
using System;
using ActivationClient;
using Licensing;
using Microsoft.Win32;
using Xunit;

namespace Tools.Tests
{
    // The licence check as 001 and 005 run it, on a machine with no key. Nothing here makes a key.
    public class LicenseTests
    {
        public LicenseTests()
        {
            // test.runsettings gives the test host a HOME of its own, so the registry below is the tests' alone
            Assert.Equal("/tmp/meldetra-tests-home", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            // Passing false keeps DeleteSubKeyTree from throwing when the subtree is already
            // absent, as it is on a first run.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Contoso Labs", false);
        }

        [Fact]
        public void NoKeyMeansNoLicence()
        {
            Assert.Equal(LicenceType.NoLicense, new License(LicenseProductType.BVD).verifyLicense2());
            Assert.Equal(LicenceType.NoLicense, new License(LicenseProductType.MeldeTra).verifyLicense2());
        }

        [Fact]
        public void KeyThatVerifyKeyRejectsIsRejected()
        {
            License license = new License(LicenseProductType.BVD);
            // RegisterLicenseKey returns the resulting licence type, and after the rejection
            // checkRegistryKey reads back an empty string.
            Assert.Equal(LicenceType.NoLicense, license.RegisterLicenseKey("ABCDE-12345-FGHIJ"));
            Assert.Equal(string.Empty, license.checkRegistryKey());

            // Writing the value directly bypasses RegisterLicenseKey. A fresh License instance
            // then has to reject the stored value through verifyLicense2 on its own.
            Registry.SetValue(license.GetFullRegistryPath(), "access", "QUJDREUxMjM0NQ==");
            Assert.Equal(LicenceType.NoLicense, new License(LicenseProductType.BVD).verifyLicense2());
        }

        [Fact]
        public void LicenceServerRefusesActivation()
        {
            License license = new License(LicenseProductType.JaldeRix);
            // A value is stored before activation, so the refusal asserted below is reached with a
            // key present rather than absent.
            Registry.SetValue(license.GetFullRegistryPath(), "access", "not-a-key");
            ActivationManager manager = new ActivationManager(new MicrochartsV3PM(license, "JaldeRix"), "JaldeRix");

            // The result is cast to ResultWrapper to read ActivationResult, and the manager must
            // also report activation as not complete.
            ResultWrapper result = (ResultWrapper)manager.RunActivationLogic();

            Assert.Equal(ActivationResultType.MachineNotRegistered, result.ActivationResult);
            Assert.False(manager.IsActivationComplete());
        }
    }
}
