/*
 * Shows a recorded mouse operation as read-only text with one line per button press or wheel step,
 * each prefixed with the executable recorded for it. Nothing can be edited, so SaveData returns
 * the held OperationData unchanged. The image panel is enabled, so the Load handler shows the
 * recording and playback images.
 */
using EasyReplayWindows.Operation;
using System.IO;
using System.Windows.Forms;

namespace EasyReplayWindows.Forms.UserControls
{
    public partial class UserControlOperationMouse : UserControlOperationBase
    {
        public UserControlOperationMouse()
        {
            InitializeComponent();
            OperationData = new Operation.Mouse();
            IsShowCapture = true;
            LabelMouse.Text = "Mouse details".GetLocalString();
            ToolTip1.SetToolTip(TextBoxMouse, "Mouse actions cannot be edited, so if you want to change them, you'll need to re-record them.".GetLocalString());
        }

        public override void ShowData()
        {
            var data = (Operation.Mouse)OperationData;
            var text = "";
            foreach (var operation in data.MouseOperations)
            {
                // Keeps only the file name, so a recorded path ending in "\app.exe" is shown as
                // "app.exe".
                var exeName = Path.GetFileName(operation.OperationInfo.ExePath);
                // Only the listed press and wheel types add a line; any other type adds nothing,
                // so the text can be shorter than the operation list.
                switch (operation.MouseOperationType)
                {
                    case MouseEventArg.MouseType.LEFT_DOWN:
                        text = text + exeName + " " + "left click".GetLocalString() + "\r\n";
                        break;
                    case MouseEventArg.MouseType.RIGHT_DOWN:
                        text = text + exeName + " " + "right click".GetLocalString() + "\r\n";
                        break;
                    case MouseEventArg.MouseType.MIDDLE_DOWN:
                        text = text + exeName + " " + "middle click".GetLocalString() + "\r\n";
                        break;
                    case MouseEventArg.MouseType.X1_DOWN:
                        text = text + exeName + " " + "X1 click".GetLocalString() + "\r\n";
                        break;
                    case MouseEventArg.MouseType.X2_DOWN:
                        text = text + exeName + " " + "X2 click".GetLocalString() + "\r\n";
                        break;
                    case MouseEventArg.MouseType.WHEEL_DOWN:
                        text = text + exeName + " " + "Wheel (downward)".GetLocalString() + "\r\n";
                        break;
                    case MouseEventArg.MouseType.WHEEL_UP:
                        text = text + exeName + " " + "Wheel (upward)".GetLocalString() + "\r\n";
                        break;
                }
            }
            // Each line ends in a line break, so the text ends with an empty last line; no
            // operations give an empty box.
            TextBoxMouse.Text = text;
        }
        /// <summary>
        ///     マウス操作のデータを返す
        /// </summary>
        /// <returns></returns>
        public override OperationBase SaveData()
        {
            return OperationData;
        }
    }
}
