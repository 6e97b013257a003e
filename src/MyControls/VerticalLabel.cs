/*
 * A Label that draws its NewText rotated by RotateAngle degrees about the control's centre, then
 * lets the base Label paint as usual.
 */
using System.Windows.Forms;
using System.Drawing;

namespace MyControls
{
    public class VerticalLabel : Label
    {
        private int _RotateAngle;
        public int RotateAngle
        {
            get { return this._RotateAngle; }
            set { this._RotateAngle = value; }
        }

        private string _NewText = "";
        public string NewText 
        {
            get { return this._NewText; }
            set { this._NewText = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                // writing the label as image
                e.Graphics.TranslateTransform(Width / 2, Height / 2);
                e.Graphics.RotateTransform(RotateAngle);
                // The text starts 40 pixels left of and 6 pixels above the centre in the rotated
                // frame, so it turns around that centre.
                e.Graphics.DrawString(NewText, Font, brush, -40, -6);
            }

            base.OnPaint(e);
        }
    }
}
