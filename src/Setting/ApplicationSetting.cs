using EasyReplayWindows.Operation.DataClass;
using System;
using System.IO;
using System.Xml.Serialization;

namespace EasyReplayWindows.Setting
{
    /// <summary>
    /// アプリケーション設定（記録フォルダの隣のXMLファイル）
    /// </summary>
    public class ApplicationSetting
    {
        private static string FileName => Path.Combine(Constants.SETTING_FILE_PATH_ROOT, "ApplicationSetting.xml");

        public string LICENSE_KEY = "";

        public string MAIL_ADDRESS = "";

        /// <summary>
        /// 初回起動日（ファイルには暗号化して保存）
        /// </summary>
        [XmlIgnore]
        public DateTime FirstStartupDate = DateTime.MinValue;

        [XmlElement("FirstStartupDate")]
        public string FirstStartupDateEncrypted
        {
            get
            {
                return FirstStartupDate == DateTime.MinValue ? "" : Utils.EncryptDate(FirstStartupDate, Utils.GetApplicaionSettingEncryptKey());
            }
            set
            {
                FirstStartupDate = string.IsNullOrEmpty(value) ? DateTime.MinValue : Utils.DecryptDate(value, Utils.GetApplicaionSettingEncryptKey());
            }
        }

        public static ApplicationSetting ReadXML()
        {
            return XmlFile.Read<ApplicationSetting>(FileName);
        }

        public void SaveXML()
        {
            XmlFile.Save(FileName, this);
        }
    }
}
