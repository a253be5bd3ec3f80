namespace EasyReplayWindows.Forms.UserControls
{
    partial class UserControlOperationMouse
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
            this.TextBoxMouse = new System.Windows.Forms.TextBox();
            this.LabelMouse = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPlayedImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxImageRecord)).BeginInit();
            this.PanelCapture.SuspendLayout();
            this.SuspendLayout();
            // 
            // TextBoxMouse
            // 
            this.TextBoxMouse.Location = new System.Drawing.Point(125, 25);
            this.TextBoxMouse.Multiline = true;
            this.TextBoxMouse.Name = "TextBoxMouse";
            this.TextBoxMouse.ReadOnly = true;
            this.TextBoxMouse.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TextBoxMouse.Size = new System.Drawing.Size(375, 72);
            this.TextBoxMouse.TabIndex = 1;
            this.ToolTip1.SetToolTip(this.TextBoxMouse, "マウス操作は編集できません。変更したい場合は、記録し直してください。");
            // 
            // LabelMouse
            // 
            this.LabelMouse.AutoSize = true;
            this.LabelMouse.Location = new System.Drawing.Point(3, 25);
            this.LabelMouse.Name = "LabelMouse";
            this.LabelMouse.Size = new System.Drawing.Size(90, 17);
            this.LabelMouse.TabIndex = 0;
            this.LabelMouse.Text = "マウス操作内容";
            // 
            // UserControlOperationMouse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.LabelMouse);
            this.Controls.Add(this.TextBoxMouse);
            this.Name = "UserControlOperationMouse";
            this.Controls.SetChildIndex(this.PanelCapture, 0);
            this.Controls.SetChildIndex(this.LabelClose, 0);
            this.Controls.SetChildIndex(this.TextBoxMouse, 0);
            this.Controls.SetChildIndex(this.LabelMouse, 0);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPlayedImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxImageRecord)).EndInit();
            this.PanelCapture.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.TextBox TextBoxMouse;
        private System.Windows.Forms.Label LabelMouse;
    }
}
