using System.Drawing;
using System.Windows.Forms;

namespace Quavavan.View
{
    /// <summary>
    /// Draws the preview pane's tool strip flat on its parent's background, without the border of
    /// the default renderer.
    /// </summary>
    class ToolstripRenderer : ToolStripSystemRenderer
    {
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            using (var brush = new SolidBrush(e.ToolStrip.Parent.BackColor))
            {
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
