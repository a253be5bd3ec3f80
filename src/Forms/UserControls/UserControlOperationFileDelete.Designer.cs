namespace EasyReplayWindows.Forms.UserControls
{
    partial class UserControlOperationFileDelete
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
            this.TextBoxFilePath = new System.Windows.Forms.TextBox();
            this.LabelFilePath = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPlayedImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxImageRecord)).BeginInit();
            this.PanelCapture.SuspendLayout();
            this.SuspendLayout();
            // 
            // TextBoxFilePath
            // 
            this.TextBoxFilePath.Location = new System.Drawing.Point(181, 25);
            this.TextBoxFilePath.Name = "TextBoxFilePath";
            this.TextBoxFilePath.Size = new System.Drawing.Size(319, 25);
            this.TextBoxFilePath.TabIndex = 1;
            // 
            // LabelFilePath
            // 
            this.LabelFilePath.AutoSize = true;
            this.LabelFilePath.Location = new System.Drawing.Point(3, 25);
            this.LabelFilePath.Name = "LabelFilePath";
            this.LabelFilePath.Size = new System.Drawing.Size(124, 17);
            this.LabelFilePath.TabIndex = 0;
            this.LabelFilePath.Text = "削除するファイルのパス";
            // 
            // UserControlOperationFileDelete
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.TextBoxFilePath);
            this.Controls.Add(this.LabelFilePath);
            this.Name = "UserControlOperationFileDelete";
            this.Size = new System.Drawing.Size(1000, 60);
            this.Controls.SetChildIndex(this.PanelCapture, 0);
            this.Controls.SetChildIndex(this.LabelClose, 0);
            this.Controls.SetChildIndex(this.LabelFilePath, 0);
            this.Controls.SetChildIndex(this.TextBoxFilePath, 0);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPlayedImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxImageRecord)).EndInit();
            this.PanelCapture.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox TextBoxFilePath;
        private System.Windows.Forms.Label LabelFilePath;
    }
}
