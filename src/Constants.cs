using System.IO;
using System.Windows.Forms;

namespace EasyReplayWindows
{
    /// <summary>
    /// Paths here are computed once at type load from the per-user application data location.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// スタートアップでこのアプリが起動した時に引数に設定する文字列
        /// </summary>
        public const string PARAMETER_STARTUP = "-StartUp";

        /// <summary>
        /// 記録データ格納フォルダ名
        /// </summary>
        public const string RECORD_FILE_FOLDER_NAME = "Record";

        /// <summary>
        /// 実行ファイル名
        /// </summary>
        public static readonly string EXE_NAME = "EasyReplayWindows";

        /// <summary>
        /// ユーザーフォルダ配下にあるこのアプリのフォルダ
        /// </summary>
        public static readonly string SETTING_FILE_PATH_ROOT = Directory.GetParent(Application.UserAppDataPath).FullName;

        /// <summary>
        /// 記録データ格納場所
        /// </summary>
        public static readonly string RECORD_FILE_PATH_ROOT = Path.Combine(SETTING_FILE_PATH_ROOT, RECORD_FILE_FOLDER_NAME);

        /// <summary>
        /// レジストリルートパス
        /// </summary>
        public const string REGISTRY_PATH_ROOT = @"SOFTWARE\BrarovexSoftware\EasyReplayWindows";

        /// <summary>
        /// レジストリの初回起動日名称
        /// </summary>
        public const string REGISTRY_NAME_FIRST_STARTUP_DATE = "FirstStartupDate";
    }
}
