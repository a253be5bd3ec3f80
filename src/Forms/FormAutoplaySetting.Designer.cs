namespace EasyReplayWindows.Forms
{
    partial class FormAutoplaySetting
    {
        private System.ComponentModel.IContainer components = null;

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
            this.LabelDayOfWeek = new System.Windows.Forms.Label();
            this.LabelTime = new System.Windows.Forms.Label();
            this.FlowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.LabelAdd = new System.Windows.Forms.Label();
            this.ButtonSave = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.LabelMessage = new System.Windows.Forms.Label();
            this.FlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabelDayOfWeek
            // 
            this.LabelDayOfWeek.AutoSize = true;
            this.LabelDayOfWeek.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelDayOfWeek.Location = new System.Drawing.Point(496, 13);
            this.LabelDayOfWeek.Name = "LabelDayOfWeek";
            this.LabelDayOfWeek.Size = new System.Drawing.Size(32, 18);
            this.LabelDayOfWeek.TabIndex = 1;
            this.LabelDayOfWeek.Text = "曜日";
            // 
            // LabelTime
            // 
            this.LabelTime.AutoSize = true;
            this.LabelTime.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelTime.Location = new System.Drawing.Point(103, 13);
            this.LabelTime.Name = "LabelTime";
            this.LabelTime.Size = new System.Drawing.Size(32, 18);
            this.LabelTime.TabIndex = 0;
            this.LabelTime.Text = "時刻";
            // 
            // FlowLayoutPanel1
            // 
            this.FlowLayoutPanel1.AutoScroll = true;
            this.FlowLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FlowLayoutPanel1.Controls.Add(this.LabelAdd);
            this.FlowLayoutPanel1.Location = new System.Drawing.Point(12, 42);
            this.FlowLayoutPanel1.Name = "FlowLayoutPanel1";
            this.FlowLayoutPanel1.Size = new System.Drawing.Size(776, 300);
            this.FlowLayoutPanel1.TabIndex = 2;
            // 
            // LabelAdd
            // 
            this.LabelAdd.AutoSize = true;
            this.LabelAdd.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelAdd.Location = new System.Drawing.Point(3, 0);
            this.LabelAdd.Name = "LabelAdd";
            this.LabelAdd.Size = new System.Drawing.Size(57, 21);
            this.LabelAdd.TabIndex = 0;
            this.LabelAdd.Text = "+ 追加";
            this.LabelAdd.Click += new System.EventHandler(this.LabelAdd_Click);
            // 
            // ButtonSave
            // 
            this.ButtonSave.Location = new System.Drawing.Point(419, 349);
            this.ButtonSave.Name = "ButtonSave";
            this.ButtonSave.Size = new System.Drawing.Size(75, 39);
            this.ButtonSave.TabIndex = 4;
            this.ButtonSave.Text = "保存";
            this.ButtonSave.UseVisualStyleBackColor = true;
            this.ButtonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(300, 349);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 39);
            this.ButtonCancel.TabIndex = 3;
            this.ButtonCancel.Text = "キャンセル";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // LabelMessage
            // 
            this.LabelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LabelMessage.AutoSize = true;
            this.LabelMessage.Location = new System.Drawing.Point(9, 400);
            this.LabelMessage.Name = "LabelMessage";
            this.LabelMessage.Size = new System.Drawing.Size(576, 34);
            this.LabelMessage.TabIndex = 5;
            this.LabelMessage.Text = "※ここで設定した時刻にパソコンを起動していなかった場合、実行されません。\r\n\u3000パソコンを起動しておき、タスクトレイにEasyReplayWindowsのアイコンが表示されていることをご確認ください。";
            // 
            // FormAutoplaySetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(804, 443);
            this.Controls.Add(this.LabelMessage);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonSave);
            this.Controls.Add(this.FlowLayoutPanel1);
            this.Controls.Add(this.LabelDayOfWeek);
            this.Controls.Add(this.LabelTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAutoplaySetting";
            this.Text = "自動再生設定";
            this.Load += new System.EventHandler(this.FormAutoplaySetting_Load);
            this.FlowLayoutPanel1.ResumeLayout(false);
            this.FlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label LabelDayOfWeek;
        private System.Windows.Forms.Label LabelTime;
        private System.Windows.Forms.FlowLayoutPanel FlowLayoutPanel1;
        private System.Windows.Forms.Label LabelAdd;
        private System.Windows.Forms.Button ButtonSave;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.Label LabelMessage;
    }
}
