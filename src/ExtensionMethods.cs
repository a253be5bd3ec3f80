using EasyReplayWindows.Language;
using BrarovexSoftwareCore;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace EasyReplayWindows
{
    /// <summary>
    /// String and control helpers for localized text, message boxes and second or millisecond
    /// conversion.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// LocalStringManagerの多言語化文字列を取得する
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetLocalString(this string name)
        {
            return LocalStringManager.GetLocalString(name);
        }

        /// <summary>
        /// 情報メッセージボックスを表示
        /// </summary>
        /// <param name="body"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public static DialogResult MsgBoxInfo(this string body, IWin32Window owner)
        {
            return MessageBox.Show(owner, body, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 質問メッセージボックスを表示
        /// </summary>
        /// <param name="body"></param>
        /// <param name="owner"></param>
        /// <param name="buttons"></param> ＯＫのみin:MessageBoxButtons.OK
        /// <returns></returns>
        public static DialogResult MsgBoxQuestion(this string body, IWin32Window owner, MessageBoxButtons buttons = MessageBoxButtons.OKCancel)
        {
            return MessageBox.Show(owner, body, "Question", buttons, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 警告メッセージボックスを表示
        /// </summary>
        /// <param name="body"></param>
        /// <param name="owner"></param>
        /// <param name="buttons"></param> ＯＫのみin:MessageBoxButtons.OK
        /// <returns></returns>
        public static DialogResult MsgBoxWarn(this string body, IWin32Window owner, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            return MessageBox.Show(owner, body, "Warning", buttons, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// エラーメッセージボックスを表示
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static DialogResult MsgBoxErr(this string msg, IWin32Window owner, System.Exception ex = null, [CallerMemberName] string callerMethodName = "")
        {
            if (ex != null)
            {
                // An empty message is replaced by the calling type and member name so the error
                // text is never blank.
                if (msg == "")
                {
                    // Frame 1 is the caller of this method, which supplies the declaring type name
                    // for the message.
                    StackFrame stack = new StackFrame(1);
                    string typeName = stack.GetMethod().DeclaringType.FullName;
                    msg = $@"Runtime Errors:[{typeName}.{callerMethodName}]";
                }
                msg = msg + "\r\nError Details:" + ex.ToString();
                msg = msg + $"\r\nv{Utils.GetVersionFull()}";

                JSKLog.Err(msg);

                // Every error shown with an exception is also logged and reported with environment
                // details; a plain message is only shown.
                Utils.SendEnvironmentData(msg);
            }

            return MessageBox.Show(owner, msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        /// <summary>
        /// イベントクリック時のエラーメッセージボックスを表示
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static void MsgBoxErrClick(this object sender, IWin32Window owner, System.Exception ex, [CallerMemberName] string callerMethodName = "")
        {
            string msg = "";
            try
            {
                // The caption is taken from the clicked control's Text, or its Name when Text is
                // empty.
                if (sender is Control)
                {
                    Control control = sender as Control;
                    msg = control.Text;
                    if (msg == null || msg == "")
                    {
                        msg = control.Name;
                    }
                }
                else if (sender is ToolStripItem)
                {
                    ToolStripItem item = sender as ToolStripItem;
                    msg = item.Text;
                    if (msg == null || msg == "")
                    {
                        msg = item.Name;
                    }
                }

                // This is only reached when the sender is neither a Control nor a ToolStripItem,
                // or when both its text and name are empty.
                if (msg == "")
                {
                    StackFrame stack = new StackFrame(1);
                    string typeName = stack.GetMethod().DeclaringType.FullName;
                    msg = $@"Runtime Errors:[{typeName}.{callerMethodName}]";
                }
                else
                {
                    msg = $"Runtime Errors:[{msg}](On Click)";
                }
            }
            catch
            {
            }

            MsgBoxErr(msg, owner, ex);
        }

        /// <summary>
        /// 秒単位のミリ秒を秒単位で設定する
        /// </summary>
        /// <param name="numericUpDown"></param>
        /// <param name="value"></param>
        public static void SetSecond(this NumericUpDown numericUpDown, int sleepTime)
        {
            // Integer division drops any leftover part of a second, so 1500 ms shows as 1.
            numericUpDown.Value = sleepTime / 1000;
        }

        /// <summary>
        /// 秒単位をミリ秒単位で取得
        /// </summary>
        /// <param name="numericUpDown"></param>
        /// <returns></returns>
        public static int GetMillisecond(this NumericUpDown numericUpDown)
        {
            // Any fractional part of the value is cut off before it is scaled, so 2.7 becomes 2000
            // ms.
            return (int)numericUpDown.Value * 1000;
        }
    }
}
