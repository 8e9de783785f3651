// Stand-in for the commercial ActiveX instrument controls, written from the program's uses:
// drawing and typing helpers shared by the controls (internal).
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace AxisDigitalLibrary
{
    internal static class Shared
    {
        // Repaint from any thread; the program updates displays from its worker threads.
        internal static void Redraw(Control c)
        {
            if (!c.IsHandleCreated) return;
            try
            {
                if (c.InvokeRequired) c.BeginInvoke(new MethodInvoker(c.Invalidate));
                else c.Invalidate();
            }
            catch (InvalidOperationException) { } // handle gone while closing
        }

        internal static double Clamp(double v, double min, double max)
        {
            if (v > max) v = max;
            if (v < min) v = min;
            return v;
        }

        // One key or wheel step: a hundredth of the range's decade (range 150 -> 1, range 20 -> 0.1).
        internal static double Step(double min, double max)
        {
            double span = Math.Abs(max - min);
            if (span <= 0 || double.IsNaN(span) || double.IsInfinity(span)) return 1;
            return Math.Pow(10, Math.Floor(Math.Log10(span)) - 2);
        }

        internal static int Digits(int precision)
        {
            return Math.Max(0, Math.Min(15, precision));
        }

        internal static Font DisplayFont(int height)
        {
            return new Font(FontFamily.GenericMonospace, Math.Max(6, height), FontStyle.Bold, GraphicsUnit.Pixel);
        }

        // Text on a dark panel, as the segment displays show it.
        internal static void PaintDisplay(Graphics g, Control c, string text)
        {
            Rectangle r = c.ClientRectangle;
            g.Clear(Color.Black);
            using (Font f = DisplayFont(r.Height * 3 / 4))
                TextRenderer.DrawText(g, text, f, r, c.Enabled ? Color.Lime : Color.DarkGreen,
                    TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            ControlPaint.DrawBorder3D(g, r, Border3DStyle.Sunken);
        }

        // An entry box: the value (or the text being typed, with a caret) right-aligned.
        internal static void PaintEntry(Graphics g, Control c, string text, bool typing)
        {
            Rectangle r = c.ClientRectangle;
            g.Clear(c.Enabled ? SystemColors.Window : SystemColors.Control);
            TextRenderer.DrawText(g, typing ? text + "|" : text, c.Font, Rectangle.Inflate(r, -4, 0),
                c.Enabled ? SystemColors.WindowText : SystemColors.GrayText,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            ControlPaint.DrawBorder3D(g, r, Border3DStyle.Sunken);
            if (c.Focused) ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(r, -3, -3));
        }

        internal static bool IsEntryKey(Keys key)
        {
            Keys k = key & Keys.KeyCode;
            return k == Keys.Up || k == Keys.Down || k == Keys.Enter || k == Keys.Escape;
        }
    }

    // Typing into an entry control: click, type digits, Enter (or leaving the control) takes the
    // text, Escape drops it; Up/Down step the value when nothing is being typed.
    internal sealed class Entry
    {
        readonly Control owner;
        readonly bool allowFraction;
        readonly Action<string> take;
        readonly Action<int> step;
        internal string Text; // null while nothing is typed

        internal Entry(Control owner, bool allowFraction, Action<string> take, Action<int> step)
        {
            this.owner = owner;
            this.allowFraction = allowFraction;
            this.take = take;
            this.step = step;
        }

        internal void KeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            string sep = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            if (c == '\b')
            {
                if (!string.IsNullOrEmpty(Text)) Text = Text.Substring(0, Text.Length - 1);
            }
            else if (char.IsDigit(c) || c == '-' || (allowFraction && sep.IndexOf(c) >= 0))
                Text = (Text ?? "") + c;
            else return;
            e.Handled = true;
            owner.Invalidate();
        }

        internal void KeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter: Commit(); break;
                case Keys.Escape: Text = null; owner.Invalidate(); break;
                case Keys.Up: Commit(); step(1); break;
                case Keys.Down: Commit(); step(-1); break;
                default: return;
            }
            e.Handled = true;
        }

        internal void Commit()
        {
            if (Text == null) return;
            string t = Text;
            Text = null;
            take(t);
            owner.Invalidate();
        }
    }
}
