/*
 * Shows a dialog that takes a license key and email address, checks their shape locally, then asks
 * Utils.CheckLicenseSubscription whether they match a license. On load, RefreshDisplay localizes
 * every caption and fills both text boxes from the saved application settings, replacing the
 * designer's sample values. A successful registration sets GlobalData.IsLicenseActive, writes the
 * key and address into the settings file and closes the dialog with DialogResult.OK. A failed one
 * shows a message and leaves the form open for another attempt.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EasyReplayWindows.Language;

namespace EasyReplayWindows.Forms
{
    public partial class FormLicenseRegist : FormBase
    {
        public FormLicenseRegist()
        {
            InitializeComponent();
        }

        #region --- フォームロード ---
        private void FormInputLicense_Load(object sender, EventArgs e)
        {
            try
            {
                RefreshDisplay();

            }
            catch (Exception ex)
            {
                ExtensionMethods.MsgBoxErrClick(sender, this, ex, "FormInputLicense_Load");
            }
        }
        #endregion

        #region --- 表示更新 ---
        /// <summary>
        /// Rereads the settings file on every call, so anything typed but not yet registered is
        /// replaced by the last saved key and address.
        /// </summary>
        public override void RefreshDisplay()
        {
            Text = "License Registration".GetLocalString();
            LabelLink.Text = "If you have not yet purchased a license key, click here.".GetLocalString();
            LabelInputHint.Text = "If you have already purchased the software, please enter the license key and email address provided in the email sent to you after purchase.".GetLocalString();
            LabelLicenseKey.Text = "License Key".GetLocalString();
            LabelLicenseKeyInfo.Text = "Example: AAAAA-BBBBB-CCCCC-DDDDD".GetLocalString();
            LabelMailAddress.Text = "Email address".GetLocalString();
            LabelMailAddressInfo.Text = "Example: test@example.com".GetLocalString();

            var instApplicationSetting = Setting.ApplicationSetting.ReadXML();
            TextBoxLicenseKey.Text = instApplicationSetting.LICENSE_KEY;            
            TextBoxMailAddress.Text = instApplicationSetting.MAIL_ADDRESS;

            ButtonRegist.Text = "Registration".GetLocalString();
        }

       
        #endregion


        #region --- ライセンスキー未購入の方クリック ---
        private void LabelLink_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the Japanese culture gets the Japanese page; every other language falls
                // through to the English one.
                if (LocalStringManager.IsJaJP())
                {
                    // 日本語
                    System.Diagnostics.Process.Start("https://vendor.example/easyreplaywindows-ja-jp/");
                }
                else
                {
                    // 他の言語はすべて英語
                    System.Diagnostics.Process.Start("https://vendor.example/easyreplaywindows-en-us/");
                }
            }
            catch (Exception ex)
            {
                ExtensionMethods.MsgBoxErrClick(sender, this, ex, "LabelLink_Click");
            }

        }
        #endregion

        #region --- 登録ボタンクリック ---
        private void ButtonRegist_Click(object sender, EventArgs e)
        {

            try
            {
                // ライセンスキーのチェック
                string strLicenseKey = TextBoxLicenseKey.Text.Trim();
                if (strLicenseKey == "")
                {
                    // "XXX" is replaced with the label's current, already localized text, so the
                    // message names the field in the display language.
                    ExtensionMethods.MsgBoxErr("Please enter XXX".GetLocalString().Replace("XXX", LabelLicenseKey.Text), this, null, "ButtonRegist_Click");
                    return;
                }
                const string cstrFormat = "AAAAA-BBBBB-CCCCC-DDDDD";
                // "AAAAA-BBBBB-CCCCC-DDDDD" is 23 characters and 20 once hyphens are removed, so
                // the expected count is 3.
                var intCorrectHyphenCnt = cstrFormat.Length - cstrFormat.Replace("-", "").Length;
                var intInputHyphenCnt = strLicenseKey.Length - strLicenseKey.Replace("-", "").Length;

                // Only total length (23) and hyphen count (3) are compared. Where the hyphens sit
                // and which characters fill the rest are not checked.
                if (strLicenseKey.Length != cstrFormat.Length || intInputHyphenCnt != intCorrectHyphenCnt)
                {
                    ExtensionMethods.MsgBoxErr("Invalid license key".GetLocalString(), this, null, "ButtonRegist_Click");
                    return;
                }

                // メールアドレスのチェック
                string strMailAddress = TextBoxMailAddress.Text.Trim();
                if (strMailAddress == "")
                {
                    ExtensionMethods.MsgBoxErr("Please enter XXX".GetLocalString().Replace("XXX", LabelMailAddress.Text), this, null, "ButtonRegist_Click");
                    return;
                }

                // The address is accepted if it contains at least one '@'. No other format rule is
                // applied.
                if (strMailAddress.Contains("@") == false)
                {
                    ExtensionMethods.MsgBoxErr("Invalid Email Address".GetLocalString(), this, null, "ButtonRegist_Click");
                    return;
                }

                // A fresh settings object carries just the two entered values to the check, so
                // nothing on disk changes unless the check succeeds.
                var setting = new Setting.ApplicationSetting();
                setting.LICENSE_KEY = strLicenseKey;
                setting.MAIL_ADDRESS = strMailAddress;
                if (Utils.CheckLicenseSubscription(setting, out DateTime datSubscriptionStartTime))
                {
                    GlobalData.IsLicenseActive = true;

                    // Rereading before overwriting keeps every other saved setting, and only the
                    // key and address are replaced.
                    var wApplicationSetting = Setting.ApplicationSetting.ReadXML();
                    wApplicationSetting.LICENSE_KEY = strLicenseKey;
                    wApplicationSetting.MAIL_ADDRESS = strMailAddress;
                    wApplicationSetting.SaveXML();

                    ExtensionMethods.MsgBoxInfo("Activation was successful. Thank you for your purchase.".GetLocalString(), this);

                    // Setting DialogResult closes the modal dialog and hands OK back to whoever
                    // opened it.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    ExtensionMethods.MsgBoxErr("The entered license was not found.".GetLocalString(), this, null, "ButtonRegist_Click");
                }
            }
            catch (Exception ex)
            {
                // Exceptions from validation, the license check or the save all end here, and the
                // dialog stays open.
                ExtensionMethods.MsgBoxErrClick(sender, this, ex, "ButtonRegist_Click");
            }

        }
        #endregion
    }
}
