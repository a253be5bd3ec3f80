namespace EasyReplayWindows.Forms
{
    partial class FormRecordList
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
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle noCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle recordingNameCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRecordList));
            this.DataGridViewList = new System.Windows.Forms.DataGridView();
            this.ColumnNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRecordingName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLastPlayedDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ButtonRecordingStart = new System.Windows.Forms.Button();
            this.PictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.LabelLicenseInvalid = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // DataGridViewList
            // 
            this.DataGridViewList.AllowUserToAddRows = false;
            this.DataGridViewList.AllowUserToDeleteRows = false;
            this.DataGridViewList.AllowUserToResizeColumns = false;
            this.DataGridViewList.AllowUserToResizeRows = false;
            this.DataGridViewList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.Control;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridViewList.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.DataGridViewList.ColumnHeadersHeight = 30;
            this.DataGridViewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DataGridViewList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnNo,
            this.ColumnRecordingName,
            this.ColumnLastPlayedDate});
            this.DataGridViewList.Location = new System.Drawing.Point(5, 54);
            this.DataGridViewList.Name = "DataGridViewList";
            this.DataGridViewList.ReadOnly = true;
            this.DataGridViewList.RowHeadersVisible = false;
            this.DataGridViewList.RowTemplate.Height = 25;
            this.DataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridViewList.Size = new System.Drawing.Size(1418, 554);
            this.DataGridViewList.TabIndex = 1;
            this.DataGridViewList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewList_CellClick);
            // 
            // ColumnNo
            // 
            noCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColumnNo.DefaultCellStyle = noCellStyle;
            this.ColumnNo.HeaderText = "No";
            this.ColumnNo.Name = "ColumnNo";
            this.ColumnNo.ReadOnly = true;
            this.ColumnNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnNo.Visible = false;
            // 
            // ColumnRecordingName
            // 
            recordingNameCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColumnRecordingName.DefaultCellStyle = recordingNameCellStyle;
            this.ColumnRecordingName.HeaderText = "記録名";
            this.ColumnRecordingName.Name = "ColumnRecordingName";
            this.ColumnRecordingName.ReadOnly = true;
            this.ColumnRecordingName.Width = 500;
            // 
            // ColumnLastPlayedDate
            // 
            this.ColumnLastPlayedDate.HeaderText = "最後に実行した日時";
            this.ColumnLastPlayedDate.Name = "ColumnLastPlayedDate";
            this.ColumnLastPlayedDate.ReadOnly = true;
            this.ColumnLastPlayedDate.Width = 200;
            // 
            // ButtonRecordingStart
            // 
            this.ButtonRecordingStart.Location = new System.Drawing.Point(284, 12);
            this.ButtonRecordingStart.Name = "ButtonRecordingStart";
            this.ButtonRecordingStart.Size = new System.Drawing.Size(191, 31);
            this.ButtonRecordingStart.TabIndex = 0;
            this.ButtonRecordingStart.Text = "●記録開始";
            this.ButtonRecordingStart.UseVisualStyleBackColor = true;
            this.ButtonRecordingStart.Click += new System.EventHandler(this.ButtonRecordingStart_Click);
            // 
            // PictureBoxLogo
            // 
            this.PictureBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("PictureBoxLogo.Image")));
            this.PictureBoxLogo.Location = new System.Drawing.Point(5, 9);
            this.PictureBoxLogo.Name = "PictureBoxLogo";
            this.PictureBoxLogo.Size = new System.Drawing.Size(273, 36);
            this.PictureBoxLogo.TabIndex = 4;
            this.PictureBoxLogo.TabStop = false;
            // 
            // LabelLicenseInvalid
            // 
            this.LabelLicenseInvalid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.LabelLicenseInvalid.Font = new System.Drawing.Font("Yu Gothic UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelLicenseInvalid.Location = new System.Drawing.Point(472, 277);
            this.LabelLicenseInvalid.Name = "LabelLicenseInvalid";
            this.LabelLicenseInvalid.Size = new System.Drawing.Size(500, 100);
            this.LabelLicenseInvalid.TabIndex = 2;
            this.LabelLicenseInvalid.Text = "試用期限が切れました。\r\nこちらをクリックして、ライセンスを登録してください。";
            this.LabelLicenseInvalid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelLicenseInvalid.Click += new System.EventHandler(this.LabelLicenseInvalid_Click);
            // 
            // FormRecordList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1435, 620);
            this.Controls.Add(this.LabelLicenseInvalid);
            this.Controls.Add(this.PictureBoxLogo);
            this.Controls.Add(this.ButtonRecordingStart);
            this.Controls.Add(this.DataGridViewList);
            this.Name = "FormRecordList";
            this.Text = "操作記録一覧";
            this.Load += new System.EventHandler(this.FormRecordList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxLogo)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView DataGridViewList;
        private System.Windows.Forms.Button ButtonRecordingStart;
        private System.Windows.Forms.PictureBox PictureBoxLogo;
        private System.Windows.Forms.Label LabelLicenseInvalid;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRecordingName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLastPlayedDate;
    }
}
