namespace EasyReplayWindows.Forms
{
    partial class FormLicenseRegist
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Dispose メソッドの実装。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelLicenseKey = new System.Windows.Forms.Label();
            this.TextBoxLicenseKey = new System.Windows.Forms.TextBox();
            this.LabelInputHint = new System.Windows.Forms.Label();
            this.LabelLink = new System.Windows.Forms.Label();
            this.LabelMailAddress = new System.Windows.Forms.Label();
            this.TextBoxMailAddress = new System.Windows.Forms.TextBox();
            this.LabelLicenseKeyInfo = new System.Windows.Forms.Label();
            this.LabelMailAddressInfo = new System.Windows.Forms.Label();
            this.ButtonRegist = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LabelLicenseKey
            // 
            this.LabelLicenseKey.AutoSize = true;
            this.LabelLicenseKey.Location = new System.Drawing.Point(12, 104);
            this.LabelLicenseKey.Name = "LabelLicenseKey";
            this.LabelLicenseKey.Size = new System.Drawing.Size(75, 17);
            this.LabelLicenseKey.TabIndex = 2;
            this.LabelLicenseKey.Text = "ライセンスキー";
            // 
            // TextBoxLicenseKey
            // 
            this.TextBoxLicenseKey.Location = new System.Drawing.Point(116, 101);
            this.TextBoxLicenseKey.Name = "TextBoxLicenseKey";
            this.TextBoxLicenseKey.Size = new System.Drawing.Size(278, 25);
            this.TextBoxLicenseKey.TabIndex = 3;
            this.TextBoxLicenseKey.Text = "AAAAA-BBBBB-CCCCC-DDDDD";
            // 
            // LabelInputHint
            // 
            this.LabelInputHint.Location = new System.Drawing.Point(12, 42);
            this.LabelInputHint.Name = "LabelInputHint";
            this.LabelInputHint.Size = new System.Drawing.Size(760, 44);
            this.LabelInputHint.TabIndex = 1;
            this.LabelInputHint.Text = "購入済みの方は、購入後に送られてきたメール本文中に記載されている、ライセンスキーとメールアドレスを入力してください。";
            // 
            // LabelLink
            // 
            this.LabelLink.AutoSize = true;
            this.LabelLink.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelLink.Location = new System.Drawing.Point(12, 9);
            this.LabelLink.Name = "LabelLink";
            this.LabelLink.Size = new System.Drawing.Size(382, 17);
            this.LabelLink.TabIndex = 0;
            this.LabelLink.Text = "ライセンスキーをまだ購入されていない場合は、こちらをクリックしてください。";
            this.LabelLink.Click += new System.EventHandler(this.LabelLink_Click);
            // 
            // LabelMailAddress
            // 
            this.LabelMailAddress.AutoSize = true;
            this.LabelMailAddress.Location = new System.Drawing.Point(12, 148);
            this.LabelMailAddress.Name = "LabelMailAddress";
            this.LabelMailAddress.Size = new System.Drawing.Size(74, 17);
            this.LabelMailAddress.TabIndex = 5;
            this.LabelMailAddress.Text = "メールアドレス";
            // 
            // TextBoxMailAddress
            // 
            this.TextBoxMailAddress.Location = new System.Drawing.Point(116, 145);
            this.TextBoxMailAddress.Name = "TextBoxMailAddress";
            this.TextBoxMailAddress.Size = new System.Drawing.Size(278, 25);
            this.TextBoxMailAddress.TabIndex = 6;
            this.TextBoxMailAddress.Text = "test@example.com";
            // 
            // LabelLicenseKeyInfo
            // 
            this.LabelLicenseKeyInfo.AutoSize = true;
            this.LabelLicenseKeyInfo.Location = new System.Drawing.Point(400, 104);
            this.LabelLicenseKeyInfo.Name = "LabelLicenseKeyInfo";
            this.LabelLicenseKeyInfo.Size = new System.Drawing.Size(200, 17);
            this.LabelLicenseKeyInfo.TabIndex = 4;
            this.LabelLicenseKeyInfo.Text = "例 AAAAA-BBBBB-CCCCC-DDDDD";
            // 
            // LabelMailAddressInfo
            // 
            this.LabelMailAddressInfo.AutoSize = true;
            this.LabelMailAddressInfo.Location = new System.Drawing.Point(400, 148);
            this.LabelMailAddressInfo.Name = "LabelMailAddressInfo";
            this.LabelMailAddressInfo.Size = new System.Drawing.Size(135, 17);
            this.LabelMailAddressInfo.TabIndex = 7;
            this.LabelMailAddressInfo.Text = "例 test@example.com";
            // 
            // ButtonRegist
            // 
            this.ButtonRegist.Location = new System.Drawing.Point(334, 211);
            this.ButtonRegist.Name = "ButtonRegist";
            this.ButtonRegist.Size = new System.Drawing.Size(114, 37);
            this.ButtonRegist.TabIndex = 8;
            this.ButtonRegist.Text = "登録";
            this.ButtonRegist.UseVisualStyleBackColor = true;
            this.ButtonRegist.Click += new System.EventHandler(this.ButtonRegist_Click);
            // 
            // FormLicenseRegist
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(784, 261);
            this.Controls.Add(this.ButtonRegist);
            this.Controls.Add(this.LabelMailAddressInfo);
            this.Controls.Add(this.LabelLicenseKeyInfo);
            this.Controls.Add(this.TextBoxMailAddress);
            this.Controls.Add(this.LabelMailAddress);
            this.Controls.Add(this.LabelLink);
            this.Controls.Add(this.LabelInputHint);
            this.Controls.Add(this.TextBoxLicenseKey);
            this.Controls.Add(this.LabelLicenseKey);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLicenseRegist";
            this.Text = "ライセンス登録";
            this.Load += new System.EventHandler(this.FormInputLicense_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LabelLicenseKey;
        private System.Windows.Forms.TextBox TextBoxLicenseKey;
        private System.Windows.Forms.Label LabelInputHint;
        private System.Windows.Forms.Label LabelLink;
        private System.Windows.Forms.Label LabelMailAddress;
        private System.Windows.Forms.TextBox TextBoxMailAddress;
        private System.Windows.Forms.Label LabelLicenseKeyInfo;
        private System.Windows.Forms.Label LabelMailAddressInfo;
        private System.Windows.Forms.Button ButtonRegist;
    }
}
