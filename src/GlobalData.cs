using System;

namespace EasyReplayWindows
{
    /// <summary>
    /// Process-wide static state shared between the replay logic and the forms.
    /// </summary>
    public class GlobalData
    {
        /// <summary>
        /// 自動再生中フラグ
        /// </summary>
        public static bool IsAutoReplaying { get; set; } = false;

        /// <summary>
        /// 手動再生中フラグ
        /// </summary>
        public static bool IsManualReplaying = false;

        /// <summary>
        /// 強制停止フラグ
        /// </summary>
        public static bool IsForceStopPlay { get; set; } = false;

        /// <summary>
        /// 再生失敗エラー
        /// </summary>
        public static bool IsPlayedError { get; set; } = false;

        /// <summary>
        /// 再生失敗エラーメッセージ
        /// </summary>
        public static string PlayedErrorMessage { get; set; } = "";

        /// <summary>
        /// ライセンス有効フラグ
        /// </summary>
        private static bool _isLicenseActive = false;

        /// <summary>
        /// メイン画面
        /// </summary>
        public static Forms.FormMain FormMain;

        /// <summary>
        /// ライセンス有効フラグ
        /// </summary>
        public static bool IsLicenseActive
        {
            get
            {
                return _isLicenseActive;
            }
            set
            {
                // The event fires only when the value actually changes, so setting the same value
                // twice raises it once.
                if (_isLicenseActive != value)
                {
                    _isLicenseActive = value;
                    if (OnLicenseActiveChanged != null)
                    {
                        // Handlers are called with a null sender and null event arguments.
                        OnLicenseActiveChanged(null, null);
                    }
                }
            }
        }

        public static event OnLicenseActiveChangedHandler OnLicenseActiveChanged;
        public delegate void OnLicenseActiveChangedHandler(object sender, EventArgs e);

        /// <summary>
        /// フラグ初期化
        /// </summary>
        public static void PlayedDataClear()
        {
            IsForceStopPlay = false;
            IsPlayedError = false;
            PlayedErrorMessage = "";
        }
    }
}
