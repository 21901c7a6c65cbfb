using System;
using System.Reflection;
using System.Text.RegularExpressions;
using App;
using App2;
using DevExpress.XtraEditors;
using Xunit;

namespace DataMatch.Tests
{
    // The test host runs with HOME=/tmp/datamatch-tests-home (test.runsettings), so the trial here is not the user's.
    public class LicenceTests
    {
        const int InstallDateSlot = 42;

        // Writes the install date the way the trial stores it (sealed date in its registry slot).
        static void SetInstallDate(LicenseManager licence, DateTime date)
        {
            const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
            object sealedDate = typeof(LicenseManager).GetMethod("BinaryToGuid", hidden).Invoke(licence, new object[] { date });
            typeof(LicenseManager).GetMethod("SetStrValue", hidden).Invoke(licence, new object[] { InstallDateSlot, sealedDate.ToString() });
        }

        [Fact]
        public void StartActivatesAThirtyDayTrialThatExpiresAfterwards()
        {
            LicenseManager licence = new LicenseManager();
            if (!licence.CheckTraces())
            {
                licence.Activate();
            }
            Assert.True(new LicenseManager().CheckTraces());
            Assert.Equal(30, licence.GetDaysRemaining());
            Assert.False(licence.IsExpired());

            try
            {
                SetInstallDate(licence, DateTime.Now.AddDays(-31));
                LicenseManager later = new LicenseManager();
                Assert.True(later.IsExpired());
                Assert.False(later.Validate());
            }
            finally
            {
                SetInstallDate(licence, DateTime.Now);
            }
        }

        [Fact]
        public void VerifyKeyRefusesMadeUpKeysAndKeysOfTheWrongLength()
        {
            string machineId = new LicenseManager().GetMachineId();
            Assert.False(LicenseManager.VerifyKey("0123-4567-89AB-CDEF-0123-4567-89AB-CDEF", "buyer@mail.example", machineId));
            Assert.False(LicenseManager.VerifyKey("0123-4567", "buyer@mail.example", machineId));
        }

        [Fact]
        public void RegisterWithAMadeUpKeyShowsTheRedMarkAndStoresNothing()
        {
            using (RegistrationForm form = new RegistrationForm())
            {
                form.Show();
                string storedSerial = form.Account.GetStoredSerial();
                Control<TextEdit>(form, "txtKey").Text = "0123-4567-89AB-CDEF-0123-4567-89AB-CDEF";
                Control<SimpleButton>(form, "btnRegister").PerformClick();
                Assert.True(Control<LabelControl>(form, "lblInvalidMessage").Visible);
                Assert.Equal(storedSerial, new LicenseManager().GetStoredSerial());
                form.Close();
            }
        }

        static T Control<T>(RegistrationForm form, string name)
        {
            return (T)typeof(RegistrationForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void MachineIdHasTheKeyFormatAndStaysTheSame()
        {
            string machineId = Analysis.MachineFingerprint.BuildLicenseKey();
            Assert.Matches(new Regex("^[0-9A-F]{4}(-[0-9A-F]{4}){4}$"), machineId);
            Assert.Equal(machineId, Analysis.MachineFingerprint.BuildLicenseKey());
        }
    }
}
