using System.Windows.Forms;

namespace EasyReplayWindows.Forms
{
    /// <summary>
    /// 画面の基底クラス
    /// </summary>
    public class FormBase : Form
    {
        /// <summary>
        /// 表示更新
        /// </summary>
        public virtual void RefreshDisplay()
        {
        }
    }

    /// <summary>
    /// メイン画面の中に表示する画面の基底クラス
    /// </summary>
    public class FormChildBase : FormBase
    {
        /// <summary>
        /// 表示しているメイン画面
        /// </summary>
        public FormMain FormMain { get; set; }
    }
}
