// Stand-in for the maker's BrarovexSoftwareCore library, which cannot be had: control tree helper.
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrarovexSoftwareCore.GUI
{
    public static class GUITool
    {
        /// <summary>
        /// 配下の全コントロールを取得（自身は含まない）
        /// </summary>
        public static IEnumerable<Control> GetAllControls(this Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in child.GetAllControls())
                {
                    yield return grandChild;
                }
            }
        }
    }
}
