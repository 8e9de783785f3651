// Stand-in for the commercial DotNetBar WinForms control suite, written from the program's uses:
// the tab strip drawing shared by SuperTabControl and TabControl (internal).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>One shown tab: the tab object, its text and where it is drawn.</summary>
    internal sealed class TabHeader
    {
        public object Tab;
        public string Text;
        public Rectangle Bounds;
        public Rectangle CloseBox;

        public TabHeader(object tab, string text)
        {
            Tab = tab;
            Text = text ?? "";
        }
    }

    /// <summary>Lays out, draws and hit-tests a row of tabs along the top of a control.</summary>
    internal static class TabStrip
    {
        public const int Height = 24;
        private const int CloseSize = 12;

        /// <summary>The area below the strip, where the tab panels are docked.</summary>
        public static Rectangle PanelArea(Control owner)
        {
            Rectangle r = owner.ClientRectangle;
            return new Rectangle(r.X, r.Y + Height, r.Width, Math.Max(0, r.Height - Height));
        }

        public static void Layout(List<TabHeader> headers, object selected, Font font, Font selectedFont, bool closeBoxes)
        {
            int x = 2;
            foreach (TabHeader h in headers)
            {
                Font f = h.Tab == selected ? selectedFont : font;
                int w = TextRenderer.MeasureText(h.Text, f).Width + 16 + (closeBoxes ? CloseSize + 4 : 0);
                h.Bounds = new Rectangle(x, 3, w, Height - 3);
                h.CloseBox = closeBoxes
                    ? new Rectangle(h.Bounds.Right - CloseSize - 5, h.Bounds.Y + (h.Bounds.Height - CloseSize) / 2, CloseSize, CloseSize)
                    : Rectangle.Empty;
                x += w + 1;
            }
        }

        public static void Paint(Graphics g, Control owner, List<TabHeader> headers, object selected, Font font, Font selectedFont)
        {
            Rectangle strip = new Rectangle(0, 0, owner.ClientSize.Width, Height);
            using (SolidBrush back = new SolidBrush(Color.FromArgb(222, 231, 243)))
                g.FillRectangle(back, strip);
            using (Pen border = new Pen(Color.FromArgb(141, 164, 194)))
            {
                g.DrawLine(border, 0, Height - 1, strip.Width, Height - 1);
                foreach (TabHeader h in headers)
                {
                    bool sel = h.Tab == selected;
                    Rectangle r = h.Bounds;
                    using (SolidBrush fill = new SolidBrush(sel ? Color.White : Color.FromArgb(236, 241, 248)))
                        g.FillRectangle(fill, r.X, r.Y, r.Width, sel ? r.Height : r.Height - 1);
                    g.DrawLine(border, r.X, r.Bottom, r.X, r.Y);
                    g.DrawLine(border, r.X, r.Y, r.Right, r.Y);
                    g.DrawLine(border, r.Right, r.Y, r.Right, r.Bottom);
                    Rectangle text = new Rectangle(r.X + 8, r.Y, r.Width - 16 - (h.CloseBox.IsEmpty ? 0 : CloseSize + 4), r.Height);
                    TextRenderer.DrawText(g, h.Text, sel ? selectedFont : font, text, Color.Black,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                    if (!h.CloseBox.IsEmpty)
                    {
                        Rectangle c = h.CloseBox;
                        using (Pen cross = new Pen(Color.FromArgb(90, 90, 90), 1.6f))
                        {
                            g.DrawLine(cross, c.X + 3, c.Y + 3, c.Right - 3, c.Bottom - 3);
                            g.DrawLine(cross, c.Right - 3, c.Y + 3, c.X + 3, c.Bottom - 3);
                        }
                    }
                }
            }
        }

        public static TabHeader HitTest(List<TabHeader> headers, Point p)
        {
            foreach (TabHeader h in headers)
                if (h.Bounds.Contains(p))
                    return h;
            return null;
        }
    }
}
