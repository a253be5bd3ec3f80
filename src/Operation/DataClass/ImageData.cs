using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml.Serialization;

namespace EasyReplayWindows.Operation.DataClass
{
    /// <summary>
    /// ウィンドウ画像（XMLにはPNGで保存）
    /// </summary>
    public class ImageData
    {
        [XmlIgnore]
        public Bitmap WindowImage;

        public ImageData()
        {
        }

        public ImageData(Bitmap image)
        {
            WindowImage = image;
        }

        public byte[] Png
        {
            get
            {
                if (WindowImage == null)
                {
                    return null;
                }
                using (var stream = new MemoryStream())
                {
                    WindowImage.Save(stream, ImageFormat.Png);
                    return stream.ToArray();
                }
            }
            set
            {
                using (var stream = new MemoryStream(value))
                using (var image = Image.FromStream(stream))
                {
                    WindowImage = new Bitmap(image);
                }
            }
        }
    }

    /// <summary>
    /// 操作対象のウィンドウとクリック位置
    /// </summary>
    public class OperationTarget : WindowInfo
    {
        public int ClickClientX;
        public int ClickClientY;
    }
}
