// Stand-in for the commercial ActiveX instrument controls, written from the program's uses:
// toggle switch, rectangular LED, seven-segment clock and integer entry, drawn with WinForms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace AxisDigitalLibrary
{
    // Vertical toggle switch: lever up = Active. A click flips it and raises OnChange.
    // Setting Active from code only moves the lever (the program guards its handlers against
    // its own changes and changes the switch while holding its session lock).
    public class AxiSwitchToggleX : Control, ISupportInitialize
    {
        bool active;

        public AxiSwitchToggleX()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            SetStyle(ControlStyles.StandardDoubleClick, false); // every click flips
        }

        public AxHost.State OcxState { get; set; }
        public event EventHandler OnChange;

        public bool Active
        {
            get { return active; }
            set { if (active != value) { active = value; Shared.Redraw(this); } }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Active = !Active;
            if (OnChange != null) OnChange(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int w = Math.Max(8, Width / 2), x = (Width - w) / 2;
            Rectangle slot = new Rectangle(x, 2, w, Height - 5);
            g.FillRectangle(Brushes.DimGray, slot);
            g.DrawRectangle(Pens.Black, slot);
            int h = slot.Height / 2;
            Rectangle lever = new Rectangle(slot.X + 2, active ? slot.Y + 2 : slot.Bottom - h + 1, slot.Width - 3, h - 2);
            using (Brush b = new SolidBrush(!Enabled ? Color.Silver : active ? Color.LimeGreen : Color.Gainsboro))
                g.FillRectangle(b, lever);
            g.DrawRectangle(Pens.Black, lever);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    // Rectangular LED: lit while Active.
    public class AxiLedRectangleX : Control, ISupportInitialize
    {
        bool active;

        public AxiLedRectangleX()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public AxHost.State OcxState { get; set; }

        public bool Active
        {
            get { return active; }
            set { if (active != value) { active = value; Shared.Redraw(this); } }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            Rectangle r = new Rectangle(2, 2, Width - 5, Height - 5);
            using (Brush b = new SolidBrush(active ? Color.Lime : Color.DarkOliveGreen))
                g.FillRectangle(b, r);
            g.DrawRectangle(Pens.Black, r);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    // Seven-segment clock showing Hours:Minutes:Seconds. Time is the same moment as an OLE time,
    // a double of days (0.5 = 12:00:00); setting it sets the three fields.
    public class AxiSevenSegmentClockX : Control, ISupportInitialize
    {
        int hours, minutes, seconds;

        public AxiSevenSegmentClockX()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public AxHost.State OcxState { get; set; }

        public int Hours { get { return hours; } set { hours = value; Shared.Redraw(this); } }
        public int Minutes { get { return minutes; } set { minutes = value; Shared.Redraw(this); } }
        public int Seconds { get { return seconds; } set { seconds = value; Shared.Redraw(this); } }

        public double Time
        {
            get { return (hours * 3600 + minutes * 60 + seconds) / 86400.0; }
            set
            {
                long s = (long)Math.Round(value * 86400.0) % 86400; // time of day
                if (s < 0) s += 86400;
                hours = (int)(s / 3600);
                minutes = (int)(s / 60 % 60);
                seconds = (int)(s % 60);
                Shared.Redraw(this);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Shared.PaintDisplay(e.Graphics, this, string.Format("{0:D2}:{1:D2}:{2:D2}", hours, minutes, seconds));
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    // Integer entry: shows Value; the user clicks and types a whole number (Enter takes it) or
    // steps it with Up/Down.
    public class AxiIntegerOutputX : Control, ISupportInitialize
    {
        int value;
        readonly Entry entry;

        public AxiIntegerOutputX()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            entry = new Entry(this, false, Take, n => Value += n);
        }

        public AxHost.State OcxState { get; set; }

        public int Value
        {
            get { return value; }
            set { this.value = value; Shared.Redraw(this); }
        }

        void Take(string text)
        {
            int v;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out v)) Value = v;
        }

        protected override bool IsInputKey(Keys keyData) { return Shared.IsEntryKey(keyData) || base.IsInputKey(keyData); }
        protected override void OnKeyPress(KeyPressEventArgs e) { entry.KeyPress(e); base.OnKeyPress(e); }
        protected override void OnKeyDown(KeyEventArgs e) { entry.KeyDown(e); base.OnKeyDown(e); }
        protected override void OnLostFocus(EventArgs e) { entry.Commit(); Invalidate(); base.OnLostFocus(e); }
        protected override void OnGotFocus(EventArgs e) { Invalidate(); base.OnGotFocus(e); }
        protected override void OnMouseDown(MouseEventArgs e) { Focus(); base.OnMouseDown(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Shared.PaintEntry(e.Graphics, this, entry.Text ?? value.ToString(CultureInfo.CurrentCulture), entry.Text != null);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
