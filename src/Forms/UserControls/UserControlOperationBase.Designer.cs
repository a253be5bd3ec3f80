namespace EasyReplayWindows.Forms.UserControls
{
    partial class UserControlOperationBase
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

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.LabelClose = new System.Windows.Forms.Label();
            this.LabelTitle = new System.Windows.Forms.Label();
            this.LabelNo = new System.Windows.Forms.Label();
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.LabelPlayedImage = new System.Windows.Forms.Label();
            this.LabelImageRecord = new System.Windows.Forms.Label();
            this.PictureBoxPlayedImage = new System.Windows.Forms.PictureBox();
            this.PictureBoxImageRecord = new System.Windows.Forms.PictureBox();
            this.PanelCapture = new System.Windows.Forms.Panel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPlayedImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxImageRecord)).BeginInit();
            this.PanelCapture.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabelClose
            // 
            this.LabelClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelClose.AutoSize = true;
            this.LabelClose.BackColor = System.Drawing.Color.Transparent;
            this.LabelClose.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelClose.Location = new System.Drawing.Point(977, 3);
            this.LabelClose.Margin = new System.Windows.Forms.Padding(0, 2, 2, 0);
            this.LabelClose.Name = "LabelClose";
            this.LabelClose.Size = new System.Drawing.Size(21, 21);
            this.LabelClose.TabIndex = 2;
            this.LabelClose.Text = "×";
            this.LabelClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelClose.Click += new System.EventHandler(this.LabelClose_Click);
            // 
            // LabelTitle
            // 
            this.LabelTitle.AutoSize = true;
            this.LabelTitle.BackColor = System.Drawing.Color.Transparent;
            this.LabelTitle.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelTitle.Location = new System.Drawing.Point(29, 2);
            this.LabelTitle.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(86, 17);
            this.LabelTitle.TabIndex = 1;
            this.LabelTitle.Text = "（操作内容）";
            this.LabelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelNo
            // 
            this.LabelNo.AutoSize = true;
            this.LabelNo.BackColor = System.Drawing.Color.Transparent;
            this.LabelNo.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelNo.Location = new System.Drawing.Point(0, 2);
            this.LabelNo.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.LabelNo.Name = "LabelNo";
            this.LabelNo.Size = new System.Drawing.Size(29, 17);
            this.LabelNo.TabIndex = 0;
            this.LabelNo.Text = "999";
            this.LabelNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ToolTip1
            // 
            this.ToolTip1.AutoPopDelay = 10000;
            this.ToolTip1.InitialDelay = 100;
            this.ToolTip1.ReshowDelay = 100;
            // 
            // LabelPlayedImage
            // 
            this.LabelPlayedImage.Location = new System.Drawing.Point(240, 5);
            this.LabelPlayedImage.Name = "LabelPlayedImage";
            this.LabelPlayedImage.Size = new System.Drawing.Size(220, 17);
            this.LabelPlayedImage.TabIndex = 1;
            this.LabelPlayedImage.Text = "再生時点";
            this.LabelPlayedImage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelImageRecord
            // 
            this.LabelImageRecord.Location = new System.Drawing.Point(9, 5);
            this.LabelImageRecord.Name = "LabelImageRecord";
            this.LabelImageRecord.Size = new System.Drawing.Size(220, 17);
            this.LabelImageRecord.TabIndex = 0;
            this.LabelImageRecord.Text = "記録時点";
            this.LabelImageRecord.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PictureBoxPlayedImage
            // 
            this.PictureBoxPlayedImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PictureBoxPlayedImage.Location = new System.Drawing.Point(240, 25);
            this.PictureBoxPlayedImage.Name = "PictureBoxPlayedImage";
            this.PictureBoxPlayedImage.Size = new System.Drawing.Size(220, 71);
            this.PictureBoxPlayedImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictureBoxPlayedImage.TabIndex = 46;
            this.PictureBoxPlayedImage.TabStop = false;
            this.PictureBoxPlayedImage.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PictureBoxPlayedImage_MouseDoubleClick);
            // 
            // PictureBoxImageRecord
            // 
            this.PictureBoxImageRecord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PictureBoxImageRecord.Location = new System.Drawing.Point(9, 25);
            this.PictureBoxImageRecord.Name = "PictureBoxImageRecord";
            this.PictureBoxImageRecord.Size = new System.Drawing.Size(220, 71);
            this.PictureBoxImageRecord.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictureBoxImageRecord.TabIndex = 45;
            this.PictureBoxImageRecord.TabStop = false;
            this.PictureBoxImageRecord.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PictureBoxImageRecord_MouseDoubleClick);
            // 
            // PanelCapture
            // 
            this.PanelCapture.Controls.Add(this.LabelPlayedImage);
            this.PanelCapture.Controls.Add(this.PictureBoxImageRecord);
            this.PanelCapture.Controls.Add(this.LabelImageRecord);
            this.PanelCapture.Controls.Add(this.PictureBoxPlayedImage);
            this.PanelCapture.Location = new System.Drawing.Point(503, 0);
            this.PanelCapture.Name = "PanelCapture";
            this.PanelCapture.Size = new System.Drawing.Size(465, 99);
            this.PanelCapture.TabIndex = 1;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.LabelNo);
            this.flowLayoutPanel2.Controls.Add(this.LabelTitle);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(500, 25);
            this.flowLayoutPanel2.TabIndex = 0;
            // 
            // UserControlOperationBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.LightBlue;
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.LabelClose);
            this.Controls.Add(this.PanelCapture);
            this.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UserControlOperationBase";
            this.Size = new System.Drawing.Size(1000, 100);
            this.Load += new System.EventHandler(this.UserControlOperationBase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPlayedImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxImageRecord)).EndInit();
            this.PanelCapture.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label LabelClose;
        public System.Windows.Forms.Label LabelTitle;
        public System.Windows.Forms.Label LabelNo;
        private System.Windows.Forms.Label LabelPlayedImage;
        private System.Windows.Forms.Label LabelImageRecord;
        public System.Windows.Forms.PictureBox PictureBoxPlayedImage;
        public System.Windows.Forms.PictureBox PictureBoxImageRecord;
        public System.Windows.Forms.ToolTip ToolTip1;
        public System.Windows.Forms.Panel PanelCapture;
        public System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
    }
}
