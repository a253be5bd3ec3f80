using System.Drawing;
using System.Windows.Forms;

namespace EasyReplayWindows.Forms
{
    /// <summary>
    /// 画像の拡大表示画面
    /// </summary>
    public class FormCaptureWindow : Form
    {
        public PictureBox pictureBox1 = new PictureBox();

        public FormCaptureWindow()
        {
            ClientSize = new Size(1000, 700);
            StartPosition = FormStartPosition.CenterScreen;
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(pictureBox1);
        }
    }
}
