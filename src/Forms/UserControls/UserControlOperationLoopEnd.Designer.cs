namespace EasyReplayWindows.Forms.UserControls
{
    partial class UserControlOperationLoopEnd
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
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPlayedImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxImageRecord)).BeginInit();
            this.PanelCapture.SuspendLayout();
            this.SuspendLayout();
            // 
            // UserControlOperationLoopEnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "UserControlOperationLoopEnd";
            this.Size = new System.Drawing.Size(1000, 60);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPlayedImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxImageRecord)).EndInit();
            this.PanelCapture.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
