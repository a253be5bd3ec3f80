/*
 * Shows a recorded keyboard operation as read-only text, and because nothing can be edited,
 * SaveData hands back the same OperationData. ShowData turns each key event into a token through
 * ConvertKeyCodeToString, keeps key-down tokens plus modifier up and down tokens, and joins them
 * with spaces. ChangeEnabled and CheckData are not overridden, so the base defaults apply.
 */
using EasyReplayWindows.Operation;
using System.Windows.Forms;

namespace EasyReplayWindows.Forms.UserControls
{
    public partial class UserControlOperationKeyboard : UserControlOperationBase
    {
        private const string UP = "(UP)";
        private const string DOWN = "(DOWN)";
        private const string SHIFT = "Shift";
        private const string SHIFT_UP = "Shift(UP)";
        private const string SHIFT_DOWN = "Shift(DOWN)";
        private const string CTRL = "Ctrl";
        private const string CTRL_UP = "Ctrl(UP)";
        private const string CTRL_DOWN = "Ctrl(DOWN)";
        private const string ALT = "Alt";
        private const string ALT_UP = "Alt(UP)";
        private const string ALT_DOWN = "Alt(DOWN)";

        public UserControlOperationKeyboard()
        {
            InitializeComponent();
            OperationData = new Keyboard();
            IsShowCapture = true;
            LabelKeyboard.Text = "Keystroke details".GetLocalString();
            ToolTip1.SetToolTip(TextBoxKeyboard, "Keyboard actions cannot be edited, so if you want to change them, you will need to re-record them.".GetLocalString());
        }

        public override void ShowData()
        {
            var data = (Keyboard)OperationData;
            // Remembers the last kept token so that back-to-back identical modifier tokens are
            // written once.
            var prevConvertedKey = "";
            var text = "";
            foreach (var operation in data.KeyOperations)
            {
                var convertedKey = ConvertKeyCodeToString(operation);
                // Non-modifier key-ups fail this test, so only key-downs and modifier releases
                // reach the text.
                if (operation.Down || IsShiftCtrlAlt(convertedKey))
                {
                    if (convertedKey == "")
                        continue;
                    // Only modifiers are collapsed: Shift down, Shift down, A down, A up, Shift up
                    // gives "Shift(DOWN) A Shift(UP) ", while two A presses stay as two tokens.
                    if (convertedKey == prevConvertedKey && IsShiftCtrlAlt(convertedKey))
                        continue;
                    text = text + convertedKey + " ";
                    prevConvertedKey = convertedKey;
                }
            }
            TextBoxKeyboard.Text = text;
        }

        private bool IsShiftCtrlAlt(string key)
        {
            // The bare SHIFT, CTRL and ALT names never match, because ConvertKeyCodeToString
            // always appends an UP or DOWN suffix.
            if (key == SHIFT_UP || key == SHIFT_DOWN || key == CTRL_UP || key == CTRL_DOWN || key == ALT_UP || key == ALT_DOWN)
                return true;
            return false;
        }

        /// <summary>
        ///     キーをの情報を文字に変換
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private string ConvertKeyCodeToString(KeyEventArg e)
        {
            // KeyCode is an int compared against the Keys values, so the letters A to Z are
            // handled before the modifier checks.
            if (e.KeyCode >= (int)Keys.A && e.KeyCode <= (int)Keys.Z)
            {
                // 文字の場合はキーアップ情報を削除
                if (e.Down == false)
                    return "";
                return _keysConverter.ConvertToString(e.KeyCode);
            }
            // Left and right variants map to the same token, so LShift down followed by RShift
            // down is collapsed as a duplicate in ShowData.
            if (e.KeyCode == (int)Keys.LShiftKey || e.KeyCode == (int)Keys.RShiftKey)
                return SHIFT + (e.Down ? DOWN : UP);
            if (e.KeyCode == (int)Keys.LControlKey || e.KeyCode == (int)Keys.RControlKey)
                return CTRL + (e.Down ? DOWN : UP);
            if (e.KeyCode == (int)Keys.LMenu || e.KeyCode == (int)Keys.RMenu)
                return ALT + (e.Down ? DOWN : UP);

            // 文字の場合はキーアップ情報を削除
            if (e.Down == false)
                return "";

            return _keysConverter.ConvertToString(e.KeyCode);
        }

        /// <summary>
        ///     キーボード操作のデータを返す
        /// </summary>
        /// <returns></returns>
        public override OperationBase SaveData()
        {
            return OperationData;
        }
    }
}
