using System;
using System.Xml.Serialization;

namespace EasyReplayWindows
{
    /// <summary>
    /// Describes a UI Automation element; ToString lists all of its fields for logs.
    /// </summary>
    public class WindowInfo
    {
        /// <summary>
        /// IUIAutomation取得フラグ
        /// </summary>
        public bool FromIUIAutomation;

        /// <summary>
        /// アプリケーションを起動する時の実行パス
        /// </summary>
        public string ExePath = "";

        /// <summary>
        /// IUIAutomationエレメント自動化ID
        /// </summary>
        public string AutomationID = "";

        /// <summary>
        /// IUIAutomationエレメントハンドル
        /// </summary>
        [XmlIgnore]
        public IntPtr hWnd;

        /// <summary>
        /// IUIAutomationエレメント親ハンドル
        /// </summary>
        [XmlIgnore]
        public IntPtr hWndParent;

        /// <summary>
        /// IUIAutomationエレメントプロセスID
        /// </summary>
        public uint ProcessID;

        /// <summary>
        /// IUIAutomationエレメントクラス名
        /// </summary>
        public string ClassName = "";

        /// <summary>
        /// IUIAutomationエレメントタイトル名
        /// </summary>
        public string Title = "";

        /// <summary>
        /// IUIAutomationエレメント入力可能判定
        /// </summary>
        public bool Enabled;

        /// <summary>
        /// IUIAutomationエレメント可視状態
        /// </summary>
        public bool Visible;

        /// <summary>
        /// IUIAutomationエレメント階層レベル
        /// </summary>
        public int Level;

        public override string ToString()
        {
            return Utils.ToString(this);
        }
    }
}
