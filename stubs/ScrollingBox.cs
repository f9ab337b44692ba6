// Stand-in for the third-party credits control ScrollingBox (ScrollingBox, ScrollingBoxText),
// which cannot be had here. Only what frmAbout uses: after Start() the text items move up
// through the box at Speed pixels per second and begin again below when all have passed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ScrollingBox
{
    /// <summary>One text item of a ScrollingBox.</summary>
    public class ScrollingBoxText
    {
        public ScrollingBoxText(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
    }

    /// <summary>A box whose items scroll upwards, one below the other.</summary>
    public class ScrollingBox : Control
    {
        private readonly List<ScrollingBoxText> items = new List<ScrollingBoxText>();
        private readonly Timer timer = new Timer();
        private DateTime lastTick;
        private float offset;

        public ScrollingBox()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            Alignment = StringAlignment.Near;
            Speed = 25;
            timer.Interval = 40;
            timer.Tick += timer_Tick;
        }

        public List<ScrollingBoxText> Items
        {
            get { return items; }
        }

        /// <summary>Horizontal alignment of the text lines.</summary>
        public StringAlignment Alignment { get; set; }

        /// <summary>Pixels per second.</summary>
        public double Speed { get; set; }

        /// <summary>Whether the items are moving.</summary>
        public bool ScrollEnabled
        {
            get { return timer.Enabled; }
            set
            {
                lastTick = DateTime.Now;
                timer.Enabled = value;
            }
        }

        /// <summary>Starts scrolling with the first item entering at the bottom.</summary>
        public void Start()
        {
            offset = 0;
            ScrollEnabled = true;
            Invalidate();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            offset += (float)(Speed * (now - lastTick).TotalSeconds);
            lastTick = now;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle area = new Rectangle(Padding.Left, Padding.Top,
                Math.Max(1, ClientSize.Width - Padding.Horizontal), Math.Max(1, ClientSize.Height - Padding.Vertical));
            using (StringFormat format = new StringFormat())
            using (Brush brush = new SolidBrush(ForeColor))
            {
                format.Alignment = Alignment;
                float total = 0;
                foreach (ScrollingBoxText item in items)
                    total += e.Graphics.MeasureString(item.Text, Font, area.Width, format).Height;
                // When the last item has left the top, the first enters again at the bottom.
                if (offset > area.Height + total)
                    offset = 0;
                e.Graphics.SetClip(area);
                float y = area.Bottom - offset;
                foreach (ScrollingBoxText item in items)
                {
                    float h = e.Graphics.MeasureString(item.Text, Font, area.Width, format).Height;
                    if (y + h > area.Top && y < area.Bottom)
                        e.Graphics.DrawString(item.Text, Font, brush, new RectangleF(area.Left, y, area.Width, h), format);
                    y += h;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
