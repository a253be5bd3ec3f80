namespace EasyReplayWindows.Forms.UserControls
{
    partial class UserControlOperationKeyboard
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

        private System.Windows.Forms.KeysConverter _keysConverter = new System.Windows.Forms.KeysConverter();

        /// <summary> 
        /// デザイナーのサポートに必要なメソッドです。
        /// このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.TextBoxKeyboard = new System.Windows.Forms.TextBox();
            this.LabelKeyboard = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPlayedImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxImageRecord)).BeginInit();
            this.PanelCapture.SuspendLayout();
            this.SuspendLayout();
            // 
            // TextBoxKeyboard
            // 
            this.TextBoxKeyboard.Location = new System.Drawing.Point(125, 25);
            this.TextBoxKeyboard.Multiline = true;
            this.TextBoxKeyboard.Name = "TextBoxKeyboard";
            this.TextBoxKeyboard.ReadOnly = true;
            this.TextBoxKeyboard.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TextBoxKeyboard.Size = new System.Drawing.Size(375, 72);
            this.TextBoxKeyboard.TabIndex = 1;
            this.ToolTip1.SetToolTip(this.TextBoxKeyboard, "キーボード操作は編集できません。変更したい場合は、記録し直してください。");
            // 
            // LabelKeyboard
            // 
            this.LabelKeyboard.AutoSize = true;
            this.LabelKeyboard.Location = new System.Drawing.Point(3, 25);
            this.LabelKeyboard.Name = "LabelKeyboard";
            this.LabelKeyboard.Size = new System.Drawing.Size(78, 17);
            this.LabelKeyboard.TabIndex = 0;
            this.LabelKeyboard.Text = "キー入力内容";
            // 
            // UserControlOperationKeyboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.LabelKeyboard);
            this.Controls.Add(this.TextBoxKeyboard);
            this.Name = "UserControlOperationKeyboard";
            this.Controls.SetChildIndex(this.PanelCapture, 0);
            this.Controls.SetChildIndex(this.LabelClose, 0);
            this.Controls.SetChildIndex(this.TextBoxKeyboard, 0);
            this.Controls.SetChildIndex(this.LabelKeyboard, 0);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPlayedImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxImageRecord)).EndInit();
            this.PanelCapture.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.TextBox TextBoxKeyboard;
        private System.Windows.Forms.Label LabelKeyboard;
    }
}
