/*
 * Edits a step that waits for a file to appear. The constructor seeds OperationData with a default
 * WaitUntilFileExists, sets this row's manual-addition order number to 10, and localizes three
 * labels. ShowData fills the path box and the timeout spinner from the stored data. CheckData
 * requires both to be non-empty. SaveData returns a new object built from the two inputs and does
 * not touch OperationData.
 */
using System.Windows.Forms;

namespace EasyReplayWindows.Forms.UserControls
{
    public class UserControlOperationWaitUntilFileExists : UserControlOperationBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label LabelFilePath;
        private System.Windows.Forms.TextBox TextBoxFilePath;
        private System.Windows.Forms.Label LabelTimeOut;
        private System.Windows.Forms.NumericUpDown NumericUpDownTimeOut;
        /// <summary>
        /// This label only shows a fixed note. ChangeEnabled never touches it, so it stays enabled
        /// when the inputs are locked.
        /// </summary>
        private System.Windows.Forms.Label LabelMessage;

        public UserControlOperationWaitUntilFileExists() : base()
        {
            InitializeComponent();

            OperationData = new Operation.WaitUntilFileExists();
            IsManualAdditionOK = true;
            ManualAdditionOrderNo = 10;

            LabelFilePath.Text = "File path".GetLocalString();
            LabelTimeOut.Text = "Number of seconds to wait for a file to be found".GetLocalString();
            LabelMessage.Text = "If the data is not found after this time, no further processing will be performed".GetLocalString();
        }

        public override void ShowData()
        {
            Operation.WaitUntilFileExists data = (Operation.WaitUntilFileExists)OperationData;

            TextBoxFilePath.Text = data.Path;
            NumericUpDownTimeOut.SetSecond(data.TimeOut);
        }

        public override void ChangeEnabled(bool enabled)
        {
            TextBoxFilePath.Enabled = enabled;
            NumericUpDownTimeOut.Enabled = enabled;
        }

        public override bool CheckData()
        {
            //入力したい値が入力されているかチェック
            if (TextBoxFilePath.Text.Length == 0)
            {
                ShowErrorMessageNotInput(LabelFilePath);
                return false;
            }
            // The checks stop at the first failure. If the path is empty, a blank timeout is not
            // reported, and only one message appears per call.
            if (NumericUpDownTimeOut.Text.Length == 0)
            {
                ShowErrorMessageNotInput(LabelTimeOut);
                return false;
            }

            return true;
        }

        public override Operation.OperationBase SaveData()
        {
            // Path is saved exactly as typed, with no test that the file exists or that the path
            // is well formed. The timeout spinner limits input to the range 0 to 3600.
            return new Operation.WaitUntilFileExists
            {
                Path = TextBoxFilePath.Text,
                TimeOut = NumericUpDownTimeOut.GetMillisecond()
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.LabelFilePath = new System.Windows.Forms.Label();
            this.TextBoxFilePath = new System.Windows.Forms.TextBox();
            this.LabelTimeOut = new System.Windows.Forms.Label();
            this.NumericUpDownTimeOut = new System.Windows.Forms.NumericUpDown();
            this.LabelMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPlayedImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxImageRecord)).BeginInit();
            this.PanelCapture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownTimeOut)).BeginInit();
            this.SuspendLayout();
            // 
            // LabelFilePath
            // 
            this.LabelFilePath.AutoSize = true;
            this.LabelFilePath.Location = new System.Drawing.Point(3, 25);
            this.LabelFilePath.Name = "LabelFilePath";
            this.LabelFilePath.Size = new System.Drawing.Size(66, 17);
            this.LabelFilePath.TabIndex = 0;
            this.LabelFilePath.Text = "ファイルパス";
            // 
            // TextBoxFilePath
            // 
            this.TextBoxFilePath.Location = new System.Drawing.Point(91, 25);
            this.TextBoxFilePath.Name = "TextBoxFilePath";
            this.TextBoxFilePath.Size = new System.Drawing.Size(409, 25);
            this.TextBoxFilePath.TabIndex = 1;
            // 
            // LabelTimeOut
            // 
            this.LabelTimeOut.AutoSize = true;
            this.LabelTimeOut.Location = new System.Drawing.Point(3, 53);
            this.LabelTimeOut.Name = "LabelTimeOut";
            this.LabelTimeOut.Size = new System.Drawing.Size(193, 17);
            this.LabelTimeOut.TabIndex = 2;
            this.LabelTimeOut.Text = "ファイルが見つかるまで待機する秒数";
            // 
            // NumericUpDownTimeOut
            // 
            this.NumericUpDownTimeOut.Location = new System.Drawing.Point(319, 51);
            this.NumericUpDownTimeOut.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.NumericUpDownTimeOut.Name = "NumericUpDownTimeOut";
            this.NumericUpDownTimeOut.Size = new System.Drawing.Size(83, 25);
            this.NumericUpDownTimeOut.TabIndex = 3;
            this.NumericUpDownTimeOut.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // LabelMessage
            // 
            this.LabelMessage.AutoSize = true;
            this.LabelMessage.Location = new System.Drawing.Point(88, 79);
            this.LabelMessage.Name = "LabelMessage";
            this.LabelMessage.Size = new System.Drawing.Size(372, 17);
            this.LabelMessage.TabIndex = 4;
            this.LabelMessage.Text = "※この時間を経過しても見つからない場合は、以降の処理は行いません";
            // 
            // UserControlOperationWaitUntilFileExists
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.LabelMessage);
            this.Controls.Add(this.LabelTimeOut);
            this.Controls.Add(this.NumericUpDownTimeOut);
            this.Controls.Add(this.TextBoxFilePath);
            this.Controls.Add(this.LabelFilePath);
            this.Name = "UserControlOperationWaitUntilFileExists";
            this.Controls.SetChildIndex(this.PanelCapture, 0);
            this.Controls.SetChildIndex(this.LabelClose, 0);
            this.Controls.SetChildIndex(this.LabelFilePath, 0);
            this.Controls.SetChildIndex(this.TextBoxFilePath, 0);
            this.Controls.SetChildIndex(this.NumericUpDownTimeOut, 0);
            this.Controls.SetChildIndex(this.LabelTimeOut, 0);
            this.Controls.SetChildIndex(this.LabelMessage, 0);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPlayedImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxImageRecord)).EndInit();
            this.PanelCapture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownTimeOut)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
