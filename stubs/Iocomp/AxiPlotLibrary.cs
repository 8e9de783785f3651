// Stand-in for the commercial ActiveX instrument controls, written from the program's uses:
// an x/y line plot with channels and a zoom toolbar, drawn with WinForms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using AxisDigitalLibrary;
using iPlotLibrary;

namespace AxiPlotLibrary
{
    public delegate void IiPlotXEvents_OnMouseDownEventHandler(object sender, IiPlotXEvents_OnMouseDownEvent e);

    // A mouse press on the plot: button 1 = left, 2 = right, 4 = middle; x, y in control pixels.
    public class IiPlotXEvents_OnMouseDownEvent
    {
        public int button;
        public int x;
        public int y;

        public IiPlotXEvents_OnMouseDownEvent(int button, int x, int y)
        {
            this.button = button;
            this.x = x;
            this.y = y;
        }
    }

    // Line plot. Each channel (created on first get_Channel) keeps its points; all channels are
    // drawn as lines over one x and one y axis. The view auto-scales to the data until the toolbar
    // zooms; Resume returns to auto-scaling.
    public class AxiPlotX : Control, ISupportInitialize
    {
        static readonly Color[] Colors = { Color.Yellow, Color.Cyan, Color.Lime, Color.Magenta, Color.Orange, Color.White };
        readonly object sync = new object();
        readonly List<Channel> channels = new List<Channel>();
        readonly PlotToolBar toolBar;
        bool autoX = true, autoY = true, zoomBox;
        double viewX0, viewX1, viewY0, viewY1;
        Point? dragStart;
        Rectangle dragBox;

        public AxiPlotX()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            toolBar = new PlotToolBar(this);
            MouseDown += PlotMouseDown;
        }

        /// <summary>
        /// OcxState is only stored and never read. In a wrapper generated from AxHost it carries
        /// the ActiveX control's saved design-time settings, which are applied when the control is
        /// created, so here only properties set from code take effect.
        /// </summary>
        public AxHost.State OcxState { get; set; }
        public new event IiPlotXEvents_OnMouseDownEventHandler OnMouseDown;

        public IiPlotChannelX get_Channel(int index)
        {
            if (index < 0) throw new ArgumentOutOfRangeException("index");
            lock (sync)
            {
                while (channels.Count <= index) channels.Add(new Channel(this));
                return channels[index];
            }
        }

        public IiPlotToolBarX get_ToolBar(int index)
        {
            if (index != 0) throw new ArgumentOutOfRangeException("index");
            return toolBar;
        }

        sealed class Channel : IiPlotChannelX
        {
            readonly AxiPlotX plot;
            internal readonly List<double> X = new List<double>(), Y = new List<double>();
            int ringBufferSize;

            internal Channel(AxiPlotX plot) { this.plot = plot; }

            public int RingBufferSize
            {
                get { return ringBufferSize; }
                set { lock (plot.sync) { ringBufferSize = value; Trim(); } Shared.Redraw(plot); }
            }

            public void AddXY(double x, double y)
            {
                lock (plot.sync) { X.Add(x); Y.Add(y); Trim(); }
                Shared.Redraw(plot);
            }

            void Trim()
            {
                int extra = X.Count - ringBufferSize;
                if (ringBufferSize > 0 && extra > 0) { X.RemoveRange(0, extra); Y.RemoveRange(0, extra); }
            }
        }

        sealed class PlotToolBar : IiPlotToolBarX
        {
            readonly AxiPlotX plot;
            internal PlotToolBar(AxiPlotX plot) { this.plot = plot; }
            public void DoButtonClickResume() { plot.Zoom(0); }
            public void DoButtonClickZoomOut() { plot.Zoom(2); }
            public void DoButtonClickZoomIn() { plot.Zoom(0.5); }
            public void DoButtonClickZoomBox() { plot.zoomBox = !plot.zoomBox; Shared.Redraw(plot); }
        }

        // factor 0: auto-scale again; otherwise scale the visible x span around its centre.
        void Zoom(double factor)
        {
            lock (sync)
            {
                if (factor == 0) autoX = autoY = true;
                else
                {
                    double x0, x1, y0, y1;
                    View(out x0, out x1, out y0, out y1);
                    double c = (x0 + x1) / 2, half = (x1 - x0) / 2 * factor;
                    viewX0 = c - half;
                    viewX1 = c + half;
                    autoX = false;
                }
            }
            Shared.Redraw(this);
        }

        // The visible ranges; auto-scaled y covers the points inside the visible x range. Call under sync.
        void View(out double x0, out double x1, out double y0, out double y1)
        {
            if (autoX)
            {
                x0 = double.MaxValue; x1 = double.MinValue;
                foreach (Channel ch in channels)
                    foreach (double x in ch.X) { if (x < x0) x0 = x; if (x > x1) x1 = x; }
                if (x0 > x1) { x0 = 0; x1 = 1; }
            }
            else { x0 = viewX0; x1 = viewX1; }
            if (x1 - x0 <= 0) { x0 -= 0.5; x1 += 0.5; }
            if (autoY)
            {
                y0 = double.MaxValue; y1 = double.MinValue;
                foreach (Channel ch in channels)
                    for (int i = 0; i < ch.X.Count; i++)
                        if (ch.X[i] >= x0 && ch.X[i] <= x1) { double y = ch.Y[i]; if (y < y0) y0 = y; if (y > y1) y1 = y; }
                if (y0 > y1) { y0 = 0; y1 = 1; }
                double pad = (y1 - y0) * 0.05;
                y0 -= pad; y1 += pad;
            }
            else { y0 = viewY0; y1 = viewY1; }
            if (y1 - y0 <= 0) { y0 -= 0.5; y1 += 0.5; }
        }

        Rectangle PlotArea() { return new Rectangle(60, 8, Math.Max(1, Width - 90), Math.Max(1, Height - 30)); }

        void PlotMouseDown(object sender, MouseEventArgs e)
        {
            if (zoomBox && e.Button == MouseButtons.Left) { dragStart = e.Location; dragBox = Rectangle.Empty; }
            int button = e.Button == MouseButtons.Left ? 1 : e.Button == MouseButtons.Right ? 2 : e.Button == MouseButtons.Middle ? 4 : 0;
            IiPlotXEvents_OnMouseDownEventHandler handler = OnMouseDown;
            if (handler != null) handler(this, new IiPlotXEvents_OnMouseDownEvent(button, e.X, e.Y));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragStart.HasValue)
            {
                Point s = dragStart.Value;
                dragBox = Rectangle.FromLTRB(Math.Min(s.X, e.X), Math.Min(s.Y, e.Y), Math.Max(s.X, e.X), Math.Max(s.Y, e.Y));
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (dragStart.HasValue && e.Button == MouseButtons.Left)
            {
                Rectangle area = PlotArea(), box = Rectangle.Intersect(dragBox, area);
                if (box.Width > 3 && box.Height > 3)
                {
                    lock (sync)
                    {
                        double x0, x1, y0, y1;
                        View(out x0, out x1, out y0, out y1);
                        viewX0 = x0 + (box.Left - area.Left) * (x1 - x0) / area.Width;
                        viewX1 = x0 + (box.Right - area.Left) * (x1 - x0) / area.Width;
                        viewY0 = y0 + (area.Bottom - box.Bottom) * (y1 - y0) / area.Height;
                        viewY1 = y0 + (area.Bottom - box.Top) * (y1 - y0) / area.Height;
                        autoX = autoY = false;
                    }
                }
                dragStart = null;
                Invalidate();
            }
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.Black);
            Rectangle area = PlotArea();
            lock (sync)
            {
                double x0, x1, y0, y1;
                View(out x0, out x1, out y0, out y1);
                using (Pen grid = new Pen(Color.FromArgb(60, 60, 60)) { DashStyle = DashStyle.Dot })
                using (StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
                using (StringFormat below = new StringFormat { Alignment = StringAlignment.Center })
                {
                    const int divisions = 5;
                    for (int i = 0; i <= divisions; i++)
                    {
                        float px = area.Left + area.Width * i / (float)divisions, py = area.Bottom - area.Height * i / (float)divisions;
                        g.DrawLine(grid, px, area.Top, px, area.Bottom);
                        g.DrawLine(grid, area.Left, py, area.Right, py);
                        g.DrawString((x0 + (x1 - x0) * i / divisions).ToString("G4", CultureInfo.CurrentCulture), Font, Brushes.Silver, px, area.Bottom + 3, below);
                        g.DrawString((y0 + (y1 - y0) * i / divisions).ToString("G4", CultureInfo.CurrentCulture), Font, Brushes.Silver, area.Left - 3, py, right);
                    }
                }
                g.DrawRectangle(Pens.Gray, area);
                g.SetClip(area);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                for (int c = 0; c < channels.Count; c++)
                {
                    Channel ch = channels[c];
                    if (ch.X.Count == 0) continue;
                    PointF[] pts = new PointF[ch.X.Count];
                    for (int i = 0; i < pts.Length; i++)
                        pts[i] = new PointF(Pixel(area.Left + (ch.X[i] - x0) / (x1 - x0) * area.Width),
                                            Pixel(area.Bottom - (ch.Y[i] - y0) / (y1 - y0) * area.Height));
                    using (Pen pen = new Pen(Colors[c % Colors.Length], 1.5f))
                    {
                        if (pts.Length > 1) g.DrawLines(pen, pts);
                        else g.DrawEllipse(pen, pts[0].X - 2, pts[0].Y - 2, 4, 4);
                    }
                }
                g.ResetClip();
            }
            if (zoomBox) g.DrawString("Zoom box", Font, Brushes.Orange, area.Right - 60, area.Top + 2);
            if (dragStart.HasValue && !dragBox.IsEmpty)
                using (Pen p = new Pen(Color.White) { DashStyle = DashStyle.Dash }) g.DrawRectangle(p, dragBox);
        }

        // Far-off points are pulled in so the drawing library gets sane coordinates.
        static float Pixel(double v)
        {
            if (double.IsNaN(v)) return 0;
            return (float)Math.Max(-1e6, Math.Min(1e6, v));
        }

        /// <summary>
        /// Both methods do nothing here, whereas AxHost uses this pair to hold off creating its
        /// ActiveX control until initialisation has ended.
        /// </summary>
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
