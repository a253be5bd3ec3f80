using EasyReplayWindows.Forms;
using EasyReplayWindows.Setting;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace EasyReplayWindows.Tests
{
    public class LicenseTests : TestBase
    {
        private static void SetFirstStartupDates(DateTime setting, DateTime registry)
        {
            var applicationSetting = ApplicationSetting.ReadXML();
            applicationSetting.FirstStartupDate = setting;
            applicationSetting.SaveXML();
            using (var key = Registry.CurrentUser.CreateSubKey(Constants.REGISTRY_PATH_ROOT))
            {
                // The registry keeps a second, encrypted copy of the first start date, which is
                // checked against the setting file.
                key.SetValue(Constants.REGISTRY_NAME_FIRST_STARTUP_DATE, Utils.EncryptDate(registry, Utils.GetRegistryEncryptKey()));
            }
        }

        [Fact]
        public void Trial_begins_at_first_start_and_lasts_thirty_days()
        {
            // On a clean start the first check writes today into both the setting file and the
            // registry.
            Assert.True(Utils.CheckLicenseActive(out LICENSE_TYPE type, out DateTime expired));
            Assert.Equal(LICENSE_TYPE.TRIAL, type);
            Assert.Equal(DateTime.Today.AddDays(30), expired);
            Assert.Equal(DateTime.Today, ApplicationSetting.ReadXML().FirstStartupDate);
            Assert.Equal(DateTime.Today, Utils.GetRegistryFirstStartupDate());
            // The date does not appear in the setting file as plain text.
            Assert.DoesNotContain(DateTime.Today.ToString("yyyy/MM/dd"), File.ReadAllText(Path.Combine(Constants.SETTING_FILE_PATH_ROOT, "ApplicationSetting.xml")));

            SetFirstStartupDates(DateTime.Today.AddDays(-30), DateTime.Today.AddDays(-30));
            // Day 30 is still within the trial. Day 31 is not.
            Assert.True(Utils.CheckLicenseActive(out _, out _));
            SetFirstStartupDates(DateTime.Today.AddDays(-31), DateTime.Today.AddDays(-31));
            Assert.False(Utils.CheckLicenseActive(out _, out _));
        }

        [Fact]
        public void Trial_is_inactive_when_the_stored_dates_disagree_or_the_file_is_tampered()
        {
            // Dates that disagree make the trial inactive, even though the registry date alone
            // would still be within the trial.
            SetFirstStartupDates(DateTime.Today.AddDays(-40), DateTime.Today);
            Assert.False(Utils.CheckLicenseActive(out _, out _));

            SetFirstStartupDates(DateTime.Today, DateTime.Today);
            string file = Path.Combine(Constants.SETTING_FILE_PATH_ROOT, "ApplicationSetting.xml");
            string text = File.ReadAllText(file);
            int start = text.IndexOf("<FirstStartupDate>") + "<FirstStartupDate>".Length;
            // The first four characters of the stored value are replaced, so the value no longer
            // reads back.
            File.WriteAllText(file, text.Substring(0, start) + "AAAA" + text.Substring(start + 4));
            Assert.False(Utils.CheckLicenseActive(out _, out _));

            File.Delete(file);
            // A missing setting file does not start a new trial.
            Assert.False(Utils.CheckLicenseActive(out _, out _));
        }

        [Fact]
        public void Expired_trial_disables_the_list_and_its_label_opens_the_licence_dialog()
        {
            var main = OpenMain();
            // A future setting date that disagrees with the registry makes the check fail. The
            // list that is already open follows the result.
            SetFirstStartupDates(DateTime.Today.AddDays(1), DateTime.Today);
            Utils.CheckLicenseActive(out _, out _);

            var list = main.FormRecordList;
            Assert.False(Find<Button>(list, "ButtonRecordingStart").Enabled);
            Assert.False(Find<DataGridView>(list, "DataGridViewList").Enabled);
            Assert.True(Find<Label>(list, "LabelLicenseInvalid").Visible);

            Form shown = null;
            OnDialog = dialog =>
            {
                shown = dialog;
                dialog.Close();
            };
            Call(list, "LabelLicenseInvalid_Click", null, EventArgs.Empty);
            Assert.IsType<FormLicenseRegist>(shown);
        }

        [Fact]
        public void Licence_dialog_checks_the_key_and_address_and_reports_the_failed_check()
        {
            var form = new FormLicenseRegist();
            form.Show();
            var key = Find<TextBox>(form, "TextBoxLicenseKey");
            var mail = Find<TextBox>(form, "TextBoxMailAddress");
            void Register(string licenseKey, string mailAddress)
            {
                key.Text = licenseKey;
                mail.Text = mailAddress;
                Click(form, "ButtonRegist");
            }

            Register("", "a@example.com");
            Assert.Equal("Please enter License Key", Messages[0]);
            // Three dash-separated groups fail the key format, while four pass it.
            Register("AAAAA-BBBBB-CCCCC", "a@example.com");
            Assert.Equal("Invalid license key", Messages[1]);
            Register("AAAAA-BBBBB-CCCCC-DDDDD", "");
            Assert.Equal("Please enter Email address", Messages[2]);
            Register("AAAAA-BBBBB-CCCCC-DDDDD", "example.com");
            Assert.Equal("Invalid Email Address", Messages[3]);

            // the licence server cannot be reached here: the check fails and nothing is stored
            Register("AAAAA-BBBBB-CCCCC-DDDDD", "a@example.com");
            Assert.StartsWith("Runtime Errors:[Registration](On Click)", Messages[4]);
            // A failed server check leaves the stored key an empty string.
            Assert.Equal("", ApplicationSetting.ReadXML().LICENSE_KEY);
            // The dialog stays open after the failure.
            Assert.Equal(DialogResult.None, form.DialogResult);
        }
    }
}
