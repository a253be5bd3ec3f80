/*
 * Flow panel that replaces each added child's own margin with a left and top gap only.
 */
using System.Windows.Forms;

namespace EasyReplayWindows.Forms.UserControls
{
    public class FlowLayoutPanelEx : FlowLayoutPanel
    {
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // With the default 8 this gives left 8, top 8, right 0, bottom 0; children already
            // added keep their old margin when CustomMargin changes.
            e.Control.Margin = new Padding(CustomMargin, CustomMargin, 0, 0);
        }

        public int CustomMargin { get; set; } = 8;
    }
}
