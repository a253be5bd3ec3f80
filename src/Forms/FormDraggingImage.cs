using System.Drawing;
using System.Windows.Forms;

namespace EasyReplayWindows.Forms
{
    /// <summary>
    /// ドラッグ中の操作内容の画像を表示する画面
    /// </summary>
    public class FormDraggingImage : Form
    {
        private readonly PictureBox PictureBoxImage = new PictureBox();

        public FormDraggingImage()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Opacity = 0.7;
            PictureBoxImage.Dock = DockStyle.Fill;
            Controls.Add(PictureBoxImage);
        }

        public void SetImage(Bitmap image)
        {
            PictureBoxImage.Image = image;
            Size = image.Size;
        }

        /// <summary>
        /// 一瞬だけ最前面にして前面に出す
        /// </summary>
        public void MomentTopMost()
        {
            TopMost = true;
            TopMost = false;
        }
    }
}
