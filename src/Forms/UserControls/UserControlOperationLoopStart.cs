/*
 * Edits a loop-start step. The constructor seeds OperationData with a default LoopStart and sets
 * this row's manual-addition order number to 20. ShowData copies the stored LoopCount into the
 * spinner, and CheckData rejects an empty spinner text. SaveData builds a new LoopStart from the
 * spinner and leaves OperationData as it was.
 */
using System.Windows.Forms;

namespace EasyReplayWindows.Forms.UserControls
{
    public class UserControlOperationLoopStart : UserControlOperationBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label LabelLoopCount;
        private System.Windows.Forms.NumericUpDown NumericUpDownLoopCount;

        public UserControlOperationLoopStart() : base()
        {
            InitializeComponent();

            OperationData = new Operation.LoopStart();
            IsManualAdditionOK = true;
            ManualAdditionOrderNo = 20;

            LabelLoopCount.Text = "Number of times repeated".GetLocalString();
        }

        public override void ShowData()
        {
            // The cast throws InvalidCastException if OperationData holds anything other than a
            // LoopStart.
            Operation.LoopStart data = (Operation.LoopStart)OperationData;

            // The spinner keeps the default range of 0 to 100 set by InitializeComponent, so a
            // stored LoopCount outside it makes this setter throw.
            NumericUpDownLoopCount.Value = data.LoopCount;
        }

        public override void ChangeEnabled(bool enabled)
        {
            NumericUpDownLoopCount.Enabled = enabled;
        }

        public override bool CheckData()
        {
            //入力したい値が入力されているかチェック
            if (NumericUpDownLoopCount.Text.Length == 0)
            {
                ShowErrorMessageNotInput(LabelLoopCount);
                return false;
            }

            return true;
        }

        public override Operation.OperationBase SaveData()
        {
            return new Operation.LoopStart
            {
                LoopCount = (int)NumericUpDownLoopCount.Value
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
            this.LabelLoopCount = new System.Windows.Forms.Label();
            this.NumericUpDownLoopCount = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPlayedImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxImageRecord)).BeginInit();
            this.PanelCapture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownLoopCount)).BeginInit();
            this.SuspendLayout();
            // 
            // LabelLoopCount
            // 
            this.LabelLoopCount.AutoSize = true;
            this.LabelLoopCount.Location = new System.Drawing.Point(3, 25);
            this.LabelLoopCount.Name = "LabelLoopCount";
            this.LabelLoopCount.Size = new System.Drawing.Size(80, 17);
            this.LabelLoopCount.TabIndex = 0;
            this.LabelLoopCount.Text = "繰り返す回数";
            // 
            // NumericUpDownLoopCount
            // 
            this.NumericUpDownLoopCount.Location = new System.Drawing.Point(173, 25);
            this.NumericUpDownLoopCount.Name = "NumericUpDownLoopCount";
            this.NumericUpDownLoopCount.Size = new System.Drawing.Size(83, 25);
            this.NumericUpDownLoopCount.TabIndex = 1;
            this.NumericUpDownLoopCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // UserControlOperationLoopStart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.LabelLoopCount);
            this.Controls.Add(this.NumericUpDownLoopCount);
            this.Name = "UserControlOperationLoopStart";
            this.Size = new System.Drawing.Size(1000, 60);
            this.Controls.SetChildIndex(this.PanelCapture, 0);
            this.Controls.SetChildIndex(this.LabelClose, 0);
            this.Controls.SetChildIndex(this.NumericUpDownLoopCount, 0);
            this.Controls.SetChildIndex(this.LabelLoopCount, 0);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPlayedImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxImageRecord)).EndInit();
            this.PanelCapture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownLoopCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
