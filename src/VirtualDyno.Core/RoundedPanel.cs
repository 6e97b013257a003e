/*
 * Clips a panel to a rounded rectangle by rebuilding its Region whenever BorderRadius or the size
 * changes. UpdateRegion joins four quarter-circle arcs, one per corner clockwise from the top
 * left, into a single figure.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VirtualDyno.Core
{
    /// <summary>
    /// A panel drawn as a rectangle with corners rounded by BorderRadius, in its BackColor; what
    /// lies behind it shows through the corners.
    /// </summary>
    public class RoundedPanel : Panel
    {
        private int _BorderRadius = 0;
        public int BorderRadius
        {
            get { return this._BorderRadius; }
            set
            {
                this._BorderRadius = value;
                this.UpdateRegion();
            }
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            this.UpdateRegion();
        }

        private void UpdateRegion()
        {
            // The diameter is capped at the shorter side. Example: radius 30 on a 100×40 panel
            // gives Min(60, 40) = 40, so the short sides become full semicircles.
            int diameter = System.Math.Min(2 * this.BorderRadius, System.Math.Min(this.Width, this.Height));
            if (diameter <= 0)
            {
                // A zero or negative radius, or a panel with no width or height, removes the
                // clipping.
                this.Region = null;
                return;
            }

            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddArc(0, 0, diameter, diameter, 180, 90);
                path.AddArc(this.Width - diameter, 0, diameter, diameter, 270, 90);
                path.AddArc(this.Width - diameter, this.Height - diameter, diameter, diameter, 0, 90);
                path.AddArc(0, this.Height - diameter, diameter, diameter, 90, 90);
                path.CloseFigure();
                this.Region = new Region(path);
            }
        }
    }
}
