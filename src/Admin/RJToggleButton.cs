/*
 * Paints a CheckBox itself as a switch. OnPaint clears to the parent's background, fills a
 * pill-shaped track in the on or off back colour, and then draws the knob at the right end when
 * Checked and at the left end otherwise.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SelviRio.Plugins.Admin
{
    /// <summary>
    /// A check box drawn as a toggle switch: a rounded track with a round knob, on the right when checked.
    /// </summary>
    public class RJToggleButton : CheckBox
    {
        public Color OnBackColor { get; set; } = Color.MediumSlateBlue;
        public Color OnToggleColor { get; set; } = Color.WhiteSmoke;
        public Color OffBackColor { get; set; } = Color.Gray;
        public Color OffToggleColor { get; set; } = Color.Gainsboro;

        public RJToggleButton()
        {
            MinimumSize = new Size(45, 22);
            // UserPaint gives all drawing to OnPaint, and double buffering with all painting in
            // WM_PAINT keeps the redraw from flickering.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics graphics = pevent.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.Clear(Parent?.BackColor ?? BackColor);

            int knobSize = Height - 5;
            using (GraphicsPath track = new GraphicsPath())
            using (SolidBrush trackBrush = new SolidBrush(Checked ? OnBackColor : OffBackColor))
            using (SolidBrush knobBrush = new SolidBrush(Checked ? OnToggleColor : OffToggleColor))
            {
                // Half-circles of diameter Height - 1 at each end, joined by CloseFigure, make the
                // pill; at the 22-pixel minimum height each arc is 21 across.
                int arc = Height - 1;
                track.AddArc(0, 0, arc, arc, 90, 180);
                track.AddArc(Width - 1 - arc, 0, arc, arc, 270, 180);
                track.CloseFigure();
                graphics.FillPath(trackBrush, track);
                // At the minimum size of 45 by 22 the knob is 17 across, drawn at x 25 when
                // checked (leaving 3 pixels on the right) and at x 2 otherwise.
                graphics.FillEllipse(knobBrush, Checked ? Width - knobSize - 3 : 2, 2, knobSize, knobSize);
            }
        }
    }
}
