// Stand-in for the commercial ActiveX instrument controls, written from the program's uses:
// analog value entry, knob and seven-segment number display, drawn with WinForms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using AxisDigitalLibrary;

namespace AxisAnalogLibrary
{
    // Value entry with units. Value is kept within ValueMin..ValueMax. The user clicks and types a
    // number (Enter or leaving takes it) or steps it with Up/Down; each user change raises OnChange.
    // Setting Value from code raises nothing.
    public class AxiAnalogOutputX : Control, ISupportInitialize
    {
        double value, valueMin, valueMax = 100;
        string unitsText = "";
        readonly Entry entry;

        public AxiAnalogOutputX()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            entry = new Entry(this, true, Take, n => SetByUser(value + n * Shared.Step(valueMin, valueMax)));
        }

        /// <summary>
        /// OcxState is only stored and never read. In a wrapper generated from AxHost it carries
        /// the ActiveX control's saved design-time settings, which are applied when the control is
        /// created, so here only properties set from code take effect.
        /// </summary>
        public AxHost.State OcxState { get; set; }
        public event EventHandler OnChange;

        public double Value
        {
            get { return value; }
            set { this.value = Shared.Clamp(value, valueMin, valueMax); Shared.Redraw(this); }
        }

        public double ValueMax
        {
            get { return valueMax; }
            set { valueMax = value; Value = this.value; }
        }

        public double ValueMin
        {
            get { return valueMin; }
            set { valueMin = value; Value = this.value; }
        }

        public string UnitsText
        {
            get { return unitsText; }
            set { unitsText = value ?? ""; Shared.Redraw(this); }
        }

        void Take(string text)
        {
            double v;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out v)) SetByUser(v);
        }

        void SetByUser(double v)
        {
            double old = value;
            Value = v;
            if (value != old && OnChange != null) OnChange(this, EventArgs.Empty);
        }

        protected override bool IsInputKey(Keys keyData) { return Shared.IsEntryKey(keyData) || base.IsInputKey(keyData); }
        protected override void OnKeyPress(KeyPressEventArgs e) { entry.KeyPress(e); base.OnKeyPress(e); }
        protected override void OnKeyDown(KeyEventArgs e) { entry.KeyDown(e); base.OnKeyDown(e); }
        protected override void OnLostFocus(EventArgs e) { entry.Commit(); Invalidate(); base.OnLostFocus(e); }
        protected override void OnGotFocus(EventArgs e) { Invalidate(); base.OnGotFocus(e); }
        protected override void OnMouseDown(MouseEventArgs e) { Focus(); base.OnMouseDown(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            string shown = value.ToString("0.####", CultureInfo.CurrentCulture) + (unitsText.Length > 0 ? " " + unitsText : "");
            Shared.PaintEntry(e.Graphics, this, entry.Text ?? shown, entry.Text != null);
        }

        /// <summary>
        /// Both methods do nothing here, whereas AxHost uses this pair to hold off creating its
        /// ActiveX control until initialisation has ended.
        /// </summary>
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    // Knob over a 270-degree scale from PositionMin to PositionMax. Position is kept within the
    // range. The user turns it by dragging, with the wheel or with the arrow keys; when a turn ends
    // (mouse released, key released, each wheel notch) OnPositionChangeFinished is raised.
    // Setting Position from code raises nothing.
    public class AxiKnobX : Control, ISupportInitialize
    {
        double position, positionMin, positionMax = 100;
        int displayPrecision = 2, tickPrecision = 1;
        bool dragging, changed;

        public AxiKnobX()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>
        /// OcxState is only stored and never applied, unlike AxHost, where it restores the ActiveX
        /// control's saved design-time settings.
        /// </summary>
        public AxHost.State OcxState { get; set; }
        public event EventHandler OnPositionChangeFinished;

        public double Position
        {
            get { return position; }
            set { position = Shared.Clamp(value, positionMin, positionMax); Shared.Redraw(this); }
        }

        public double PositionMax
        {
            get { return positionMax; }
            set { positionMax = value; Position = position; }
        }

        public double PositionMin
        {
            get { return positionMin; }
            set { positionMin = value; Position = position; }
        }

        public int PositionDisplayPrecision
        {
            get { return displayPrecision; }
            set { displayPrecision = value; Shared.Redraw(this); }
        }

        public int TickLabelPrecision
        {
            get { return tickPrecision; }
            set { tickPrecision = value; Shared.Redraw(this); }
        }

        void Turn(double v)
        {
            double old = position;
            Position = Math.Round(v, Shared.Digits(displayPrecision));
            if (position != old) changed = true;
        }

        void Finish()
        {
            if (!changed) return;
            changed = false;
            if (OnPositionChangeFinished != null) OnPositionChangeFinished(this, EventArgs.Empty);
        }

        // Dial geometry: centre, radius of the scale.
        void Dial(out PointF c, out float r)
        {
            c = new PointF(Width / 2f, Height / 2f);
            r = Math.Max(10f, Math.Min(Width, Height) / 2f - 28f);
        }

        // Angle in degrees (counter-clockwise from 3 o'clock) of a fraction 0..1 of the scale.
        static double Angle(double f) { return 225 - 270 * f; }

        double FractionAt(Point p)
        {
            PointF c; float r;
            Dial(out c, out r);
            double a = Math.Atan2(c.Y - p.Y, p.X - c.X) * 180 / Math.PI;
            double d = 225 - a;
            while (d < 0) d += 360;
            while (d >= 360) d -= 360;
            if (d > 270) return d < 315 ? 1 : 0; // the gap below the knob
            return d / 270;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            if (e.Button == MouseButtons.Left)
            {
                dragging = true;
                Turn(positionMin + FractionAt(e.Location) * (positionMax - positionMin));
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragging) Turn(positionMin + FractionAt(e.Location) * (positionMax - positionMin));
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (dragging) { dragging = false; Finish(); }
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            Turn(position + Math.Sign(e.Delta) * Shared.Step(positionMin, positionMax));
            Finish();
            base.OnMouseWheel(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys k = keyData & Keys.KeyCode;
            return k == Keys.Up || k == Keys.Down || k == Keys.Left || k == Keys.Right || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            int dir = e.KeyCode == Keys.Up || e.KeyCode == Keys.Right ? 1 : e.KeyCode == Keys.Down || e.KeyCode == Keys.Left ? -1 : 0;
            if (dir != 0) { Turn(position + dir * Shared.Step(positionMin, positionMax)); e.Handled = true; }
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            Finish();
            base.OnKeyUp(e);
        }

        protected override void OnGotFocus(EventArgs e) { Invalidate(); base.OnGotFocus(e); }
        protected override void OnLostFocus(EventArgs e) { Invalidate(); base.OnLostFocus(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            PointF c; float r;
            Dial(out c, out r);
            double span = positionMax - positionMin;
            string tickFormat = "F" + Shared.Digits(tickPrecision);
            const int ticks = 10;
            for (int i = 0; i <= ticks; i++)
            {
                double a = Angle(i / (double)ticks) * Math.PI / 180;
                float cos = (float)Math.Cos(a), sin = (float)-Math.Sin(a);
                g.DrawLine(Pens.Black, c.X + cos * r, c.Y + sin * r, c.X + cos * (r + 6), c.Y + sin * (r + 6));
                string label = (positionMin + span * i / ticks).ToString(tickFormat, CultureInfo.CurrentCulture);
                SizeF s = g.MeasureString(label, Font);
                g.DrawString(label, Font, Brushes.Black, c.X + cos * (r + 10 + s.Width / 2) - s.Width / 2, c.Y + sin * (r + 8 + s.Height / 2) - s.Height / 2);
            }
            float kr = r * 0.8f;
            RectangleF body = new RectangleF(c.X - kr, c.Y - kr, 2 * kr, 2 * kr);
            using (Brush b = new LinearGradientBrush(body, Color.WhiteSmoke, Color.Gray, 45f)) g.FillEllipse(b, body);
            g.DrawEllipse(Focused ? Pens.RoyalBlue : Pens.DimGray, body);
            double f = span == 0 ? 0 : (position - positionMin) / span;
            double pa = Angle(f) * Math.PI / 180;
            using (Pen p = new Pen(Enabled ? Color.Red : Color.DarkGray, 3))
                g.DrawLine(p, c, new PointF(c.X + (float)Math.Cos(pa) * kr * 0.9f, c.Y - (float)Math.Sin(pa) * kr * 0.9f));
            string text = position.ToString("F" + Shared.Digits(displayPrecision), CultureInfo.CurrentCulture);
            using (Font big = new Font(Font.FontFamily, Math.Max(8f, r / 5f), FontStyle.Bold))
            {
                SizeF s = g.MeasureString(text, big);
                g.DrawString(text, big, Brushes.Black, c.X - s.Width / 2, c.Y + kr * 0.35f);
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    // Seven-segment number display showing Value with three decimals.
    public class AxiSevenSegmentAnalogX : Control, ISupportInitialize
    {
        double value;

        public AxiSevenSegmentAnalogX()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>
        /// OcxState is only stored and never applied, unlike AxHost, where it restores the ActiveX
        /// control's saved design-time settings.
        /// </summary>
        public AxHost.State OcxState { get; set; }

        public double Value
        {
            get { return value; }
            set { this.value = value; Shared.Redraw(this); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Shared.PaintDisplay(e.Graphics, this, value.ToString("F3", CultureInfo.CurrentCulture));
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
