/*
 * Edits a wait step. The constructor seeds OperationData with a default Sleep and sets this row's
 * manual-addition order number to 1. ShowData pushes SleepTime into the spinner and SaveData reads
 * it back into a new Sleep. CheckData only rejects an empty spinner text.
 */
using System.Windows.Forms;

namespace EasyReplayWindows.Forms.UserControls
{
    public class UserControlOperationSleep : UserControlOperationBase
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// InitializeComponent gives this spinner a range of 0 to 3600 with a starting value of 2.
        /// </summary>
        private System.Windows.Forms.NumericUpDown NumericUpDownSleepTime;
        private System.Windows.Forms.Label LabelSleepTime;

        public UserControlOperationSleep() : base()
        {
            InitializeComponent();

            OperationData = new Operation.Sleep();
            IsManualAdditionOK = true;
            ManualAdditionOrderNo = 1;

            LabelSleepTime.Text = "Number of seconds to wait".GetLocalString();
        }

        public override void ShowData()
        {
            Operation.Sleep data = (Operation.Sleep)OperationData;

            // SleepTime goes in through SetSecond here and comes back out through GetMillisecond
            // in SaveData. The stored unit and the spinner's unit are whatever those two helpers
            // convert between, so changing one helper without the other breaks the round trip.
            NumericUpDownSleepTime.SetSecond(data.SleepTime);
        }

        public override void ChangeEnabled(bool enabled)
        {
            NumericUpDownSleepTime.Enabled = enabled;
        }

        public override bool CheckData()
        {
            //入力したい値が入力されているかチェック
            if (NumericUpDownSleepTime.Text.Length == 0)
            {
                ShowErrorMessageNotInput(LabelSleepTime);
                return false;
            }

            return true;
        }

        public override Operation.OperationBase SaveData()
        {
            return new Operation.Sleep
            {
                SleepTime = NumericUpDownSleepTime.GetMillisecond()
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
            this.NumericUpDownSleepTime = new System.Windows.Forms.NumericUpDown();
            this.LabelSleepTime = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPlayedImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxImageRecord)).BeginInit();
            this.PanelCapture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownSleepTime)).BeginInit();
            this.SuspendLayout();
            // 
            // NumericUpDownSleepTime
            // 
            this.NumericUpDownSleepTime.Location = new System.Drawing.Point(169, 25);
            this.NumericUpDownSleepTime.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.NumericUpDownSleepTime.Name = "NumericUpDownSleepTime";
            this.NumericUpDownSleepTime.Size = new System.Drawing.Size(83, 25);
            this.NumericUpDownSleepTime.TabIndex = 1;
            this.NumericUpDownSleepTime.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // LabelSleepTime
            // 
            this.LabelSleepTime.AutoSize = true;
            this.LabelSleepTime.Location = new System.Drawing.Point(3, 25);
            this.LabelSleepTime.Name = "LabelSleepTime";
            this.LabelSleepTime.Size = new System.Drawing.Size(81, 17);
            this.LabelSleepTime.TabIndex = 0;
            this.LabelSleepTime.Text = "待機する秒数";
            // 
            // UserControlOperationSleep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.LabelSleepTime);
            this.Controls.Add(this.NumericUpDownSleepTime);
            this.Name = "UserControlOperationSleep";
            this.Size = new System.Drawing.Size(1000, 60);
            this.Controls.SetChildIndex(this.PanelCapture, 0);
            this.Controls.SetChildIndex(this.LabelClose, 0);
            this.Controls.SetChildIndex(this.NumericUpDownSleepTime, 0);
            this.Controls.SetChildIndex(this.LabelSleepTime, 0);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPlayedImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxImageRecord)).EndInit();
            this.PanelCapture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownSleepTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
