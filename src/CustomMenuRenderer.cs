using EasyReplayWindows;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Paints the whole strip background plain white in place of the professional renderer's gradient.
/// </summary>
public class CustomMenuRenderer : ToolStripProfessionalRenderer
{
    protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
    {
        using (SolidBrush brush = new SolidBrush(Color.White))
        {
            e.Graphics.FillRectangle(brush, e.AffectedBounds);
        }
    }
}
