/*
 * Shared row control for one operation, showing a number, a title, a close mark and an optional
 * pair of recording and playback images. Subclass constructors assign OperationData and the flags,
 * and the Load handler then fills the title and tooltip from OperationData and shows the image
 * panel only when IsShowCapture is set. Editing goes through the virtual ShowData, ChangeEnabled,
 * CheckData and SaveData, which do nothing or return defaults here. SetChangedEvent wires input
 * boxes to raise OnValueChanged, and clicking the close mark raises OnCloseClick for the owner to
 * handle.
 */
using EasyReplayWindows.Operation;
using BrarovexSoftwareCore.GUI;
using System;
using System.Linq;
using System.Windows.Forms;

namespace EasyReplayWindows.Forms.UserControls
{
    public partial class UserControlOperationBase : UserControl
    {
        public delegate void OnCloseClickHandler(object sender, EventArgs e);

        public delegate void ValueChangedHandler(object sender, EventArgs e);

        /// <summary>
        /// Height set by ForAdditionsPossibleList; 25 matches the height of the number and title
        /// strip in the designer layout.
        /// </summary>
        public int MinHeight = 25;
        /// <summary>
        /// Stays -1 unless a subclass constructor sets it, as FileDelete (11) and LoopEnd (21) do.
        /// </summary>
        public int ManualAdditionOrderNo = -1;
        public bool IsManualAdditionOK;
        /// <summary>
        /// Read only in the Load handler, so changing it after the control has loaded does not
        /// change PanelCapture visibility.
        /// </summary>
        public bool IsShowCapture;

        public OperationBase OperationData;

        public UserControlOperationBase()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which sets the designer's Japanese label text that
            // these localized strings replace.
            LabelImageRecord.Text = "At the time of recording".GetLocalString();
            LabelPlayedImage.Text = "At the time of playback".GetLocalString();
        }

        /// <summary>
        /// Load runs after the subclass constructor, so the OperationData and IsShowCapture values
        /// set there are already in place.
        /// </summary>
        private void UserControlOperationBase_Load(object sender, EventArgs e)
        {
            SetDescription();
            PanelCapture.Visible = IsShowCapture;
        }

        /// <summary>
        ///     説明を表示
        /// </summary>
        public void SetDescription()
        {
            // With no data, the designer's placeholder number and title text stay as they are.
            if (OperationData == null)
                return;
            var description = OperationData.OperationDescription.GetLocalString();
            ToolTip1.SetToolTip(LabelNo, description);
            ToolTip1.SetToolTip(LabelTitle, description);
            LabelTitle.Text = OperationData.GetOperationName().GetLocalString();
        }

        /// <summary>
        ///     表示を追加できる操作リスト用に調整
        /// </summary>
        public void ForAdditionsPossibleList()
        {
            // Leaves only the title strip visible, which is why the height can drop to MinHeight.
            LabelNo.Hide();
            LabelClose.Hide();
            PanelCapture.Hide();
            Height = MinHeight;
        }

        /// <summary>
        ///     データを表示
        /// </summary>
        public virtual void ShowData()
        {
        }

        /// <summary>
        ///     入力状態を変更
        /// </summary>
        /// <param name="enabled">Trueで入力可能　Falseで入力不可</param>
        public virtual void ChangeEnabled(bool enabled)
        {
        }

        /// <summary>
        ///     データのチェックを行う
        /// </summary>
        /// <returns>正常の場合True　エラーがある場合False</returns>
        public virtual bool CheckData()
        {
            return true;
        }

        /// <summary>
        ///     データを保存
        /// </summary>
        /// <returns></returns>
        public virtual OperationBase SaveData()
        {
            return null;
        }

        /// <summary>
        ///     値変更時のイベント
        /// </summary>
        public event ValueChangedHandler OnValueChanged;

        /// <summary>
        ///     変更時のイベントを登録する
        /// </summary>
        public void SetChangedEvent()
        {
            // Matching uses the exact type, so a class derived from TextBox or NumericUpDown is
            // not hooked. Calling this twice subscribes the handlers twice.
            foreach (var control in GUITool.GetAllControls(this).ToList())
            {
                var controlType = control.GetType();
                if (controlType == typeof(TextBox))
                    control.TextChanged += Control_ValueChanged;
                else if (controlType == typeof(NumericUpDown))
                {
                    // NumericUpDown is hooked on both TextChanged and ValueChanged, so one edit
                    // can raise OnValueChanged more than once.
                    control.TextChanged += Control_ValueChanged;
                    ((NumericUpDown)control).ValueChanged += Control_ValueChanged;
                }
            }
        }

        private void Control_ValueChanged(object sender, EventArgs e)
        {
            // The sender passed on is this row control, not the inner control that changed.
            OnValueChanged?.Invoke(this, new EventArgs());
        }

        public string ShowErrorMessageNotInput(Label labelInputDescription)
        {
            // With LabelNo "3", title "Delete file" and label "Path", the message is "[3 Delete
            // file]" on one line, then the localized "Please enter XXX" with XXX replaced by
            // "Path"; the text is returned after the box is shown.
            var msg = $"[{LabelNo.Text} {LabelTitle.Text}]\r\n" + "Please enter XXX".GetLocalString().Replace("XXX", labelInputDescription.Text);
            msg.MsgBoxErr(this);
            return msg;
        }

        public event OnCloseClickHandler OnCloseClick;

        private void LabelClose_Click(object sender, EventArgs e)
        {
            try
            {
                // An exception thrown by a subscriber is caught here and shown in a message box,
                // not passed to the caller.
                OnCloseClick?.Invoke(this, new EventArgs());
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }

        private void PictureBoxImageRecord_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                ShowZoomWindow(PictureBoxImageRecord);
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }

        private void PictureBoxPlayedImage_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                ShowZoomWindow(PictureBoxPlayedImage);
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }

        private void ShowZoomWindow(PictureBox pictureBox)
        {
            // Each double-click opens a new window that holds a reference to the same Image object
            // as the picture box; a null image gives an empty window.
            var window = new FormCaptureWindow();
            window.pictureBox1.Image = pictureBox.Image;
            window.Show();
        }
    }
}
