// Stand-in for the maker's LookAndFeel group box (not served by any registry). It is a Panel that
// draws a group box frame and caption, not a GroupBox: the block forms test for GroupBox and
// ADIGroupBox as separate cases.
using System.Drawing;
using System.Windows.Forms;

namespace LookAndFeel
{
    public class ADIGroupBox : Panel
    {
        private Color backgroundColor = SystemColors.Control;

        public ADIGroupBox()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>Colour inside the frame (BackColor stays the colour around it).</summary>
        public Color BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; Invalidate(); }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Size caption = TextRenderer.MeasureText(e.Graphics, Text, Font);
            int top = caption.Height / 2;
            Rectangle frame = new Rectangle(0, top, Width - 1, Height - top - 1);
            using (Brush inside = new SolidBrush(backgroundColor))
                e.Graphics.FillRectangle(inside, frame);
            ControlPaint.DrawBorder(e.Graphics, frame, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            if (Text.Length > 0)
            {
                Rectangle captionBox = new Rectangle(6, 0, caption.Width, caption.Height);
                using (Brush behind = new SolidBrush(backgroundColor))
                    e.Graphics.FillRectangle(behind, captionBox);
                TextRenderer.DrawText(e.Graphics, Text, Font, captionBox, Enabled ? ForeColor : SystemColors.GrayText);
            }
        }
    }
}
