// Stand-in for the commercial DotNetBar WinForms control suite, written from the program's uses:
// the toolbar, a Control that lays out and draws its items itself.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Colours of a Bar; kept only.</summary>
    public class ColorScheme
    {
        public Color ItemSeparator { get; set; }
    }

    /// <summary>
    /// A toolbar. Items are laid out left to right; a ButtonItem shows its image (Image, or
    /// ImageIndex into Images) and text, its Tooltip on hover, raises Click when clicked and
    /// drops its SubItems down as a menu.
    /// </summary>
    public class Bar : Control, ISupportInitialize
    {
        private const int Pad = 6;
        private readonly SubItemsCollection items;
        private readonly ColorScheme colorScheme = new ColorScheme();
        private readonly ToolTip tip = new ToolTip();
        private readonly Timer tipTimer = new Timer { Interval = 600 };
        private readonly List<BaseItem> shown = new List<BaseItem>();
        private readonly List<Rectangle> bounds = new List<Rectangle>();
        private ImageList images;
        private BaseItem hot;
        private ContextMenuStrip menu;

        public Bar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            items = new SubItemsCollection(Invalidate);
            tipTimer.Tick += ShowTip;
            SingleLineColor = SystemColors.ControlDark;
        }

        /// <summary>
        /// AntiAlias, DockTabAlignment, Stretch and Style are only stored, and the painting below
        /// always draws one fixed look, whereas in DotNetBar, Style picks the visual style the bar
        /// is drawn in.
        /// </summary>
        public bool AntiAlias { get; set; }
        public eTabStripAlignment DockTabAlignment { get; set; }
        public bool Stretch { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public Color SingleLineColor { get; set; }

        public ColorScheme ColorScheme
        {
            get { return colorScheme; }
        }

        public SubItemsCollection Items
        {
            get { return items; }
        }

        public ImageList Images
        {
            get { return images; }
            set { images = value; Invalidate(); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        private Image ImageOf(ButtonItem b, out bool owned)
        {
            owned = false;
            if (b.Image != null)
                return b.Image;
            if (images == null || b.ImageIndex < 0 || b.ImageIndex >= images.Images.Count)
                return null;
            owned = true;
            return images.Images[b.ImageIndex];
        }

        private Size ImageSizeOf(ButtonItem b, int maxHeight)
        {
            Size s = Size.Empty;
            if (b.Image != null)
                s = b.Image.Size;
            else if (images != null && b.ImageIndex >= 0 && b.ImageIndex < images.Images.Count)
                s = images.ImageSize;
            if (s.Height > maxHeight && maxHeight > 0)
                s = new Size(s.Width * maxHeight / s.Height, maxHeight);
            return s;
        }

        private void LayoutItems()
        {
            shown.Clear();
            bounds.Clear();
            int x = 2, h = Math.Max(1, ClientSize.Height - 4);
            foreach (BaseItem item in items)
            {
                if (!item.Visible)
                    continue;
                int w = 2 * Pad;
                ButtonItem b = item as ButtonItem;
                if (b != null)
                {
                    Size s = ImageSizeOf(b, h - 4);
                    if (s.Width > 0)
                        w += s.Width + (item.Text.Length > 0 ? 4 : 0);
                }
                if (item.Text.Length > 0)
                    w += TextRenderer.MeasureText(item.Text, Font).Width;
                if (item.HasSubItems)
                    w += 10;
                shown.Add(item);
                bounds.Add(new Rectangle(x, 2, w, h));
                x += w + 1;
            }
        }

        private BaseItem ItemAt(Point p, out Rectangle r)
        {
            LayoutItems();
            for (int i = 0; i < shown.Count; i++)
            {
                if (bounds[i].Contains(p))
                {
                    r = bounds[i];
                    return shown[i];
                }
            }
            r = Rectangle.Empty;
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (SolidBrush back = new SolidBrush(Color.FromArgb(233, 239, 247)))
                g.FillRectangle(back, ClientRectangle);
            using (Pen line = new Pen(SingleLineColor))
                g.DrawLine(line, 0, ClientSize.Height - 1, ClientSize.Width, ClientSize.Height - 1);
            LayoutItems();
            for (int i = 0; i < shown.Count; i++)
                PaintItem(g, shown[i], bounds[i]);
            base.OnPaint(e);
        }

        private void PaintItem(Graphics g, BaseItem item, Rectangle r)
        {
            ButtonItem b = item as ButtonItem;
            bool isChecked = b != null && b.Checked;
            if (b != null && item.Enabled && (item == hot || isChecked))
            {
                Color fill = isChecked ? Color.FromArgb(255, 213, 140) : Color.FromArgb(255, 236, 181);
                using (SolidBrush br = new SolidBrush(fill))
                    g.FillRectangle(br, r);
                using (Pen pen = new Pen(Color.FromArgb(229, 195, 101)))
                    g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
            }
            int x = r.X + Pad;
            if (b != null)
            {
                Size s = ImageSizeOf(b, r.Height - 4);
                bool owned;
                Image img = ImageOf(b, out owned);
                if (img != null && s.Width > 0)
                {
                    Rectangle ir = new Rectangle(x, r.Y + (r.Height - s.Height) / 2, s.Width, s.Height);
                    if (item.Enabled)
                        g.DrawImage(img, ir);
                    else
                        using (ImageAttributes faded = new ImageAttributes())
                        {
                            faded.SetColorMatrix(new ColorMatrix { Matrix33 = 0.35f });
                            g.DrawImage(img, ir, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, faded);
                        }
                    x += s.Width + 4;
                }
                if (owned && img != null)
                    img.Dispose();
            }
            int right = r.Right - Pad - (item.HasSubItems ? 10 : 0);
            TextRenderer.DrawText(g, item.Text, Font, new Rectangle(x, r.Y, Math.Max(0, right - x), r.Height),
                item.Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            if (item.HasSubItems)
            {
                int cx = r.Right - Pad - 4, cy = r.Y + r.Height / 2;
                using (SolidBrush br = new SolidBrush(item.Enabled ? ForeColor : SystemColors.GrayText))
                    g.FillPolygon(br, new[] { new Point(cx - 3, cy - 1), new Point(cx + 4, cy - 1), new Point(cx, cy + 3) });
            }
        }

        private void SetHot(BaseItem item)
        {
            if (item == hot)
                return;
            hot = item;
            tip.Hide(this);
            tipTimer.Stop();
            if (item != null && item.Tooltip.Length > 0)
                tipTimer.Start();
            Invalidate();
        }

        /// <summary>Shows the hovered item's Tooltip below the pointer after a short rest.</summary>
        private void ShowTip(object sender, EventArgs e)
        {
            tipTimer.Stop();
            if (hot == null || hot.Tooltip.Length == 0 || IsDisposed)
                return;
            Point p = PointToClient(Cursor.Position);
            tip.Show(hot.Tooltip, this, p.X, p.Y + 20, 5000);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Rectangle r;
            SetHot(ItemAt(e.Location, out r));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetHot(null);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            tipTimer.Stop();
            tip.Hide(this);
            if (e.Button != MouseButtons.Left)
                return;
            Rectangle r;
            BaseItem item = ItemAt(e.Location, out r);
            if (!(item is ButtonItem) || !item.Enabled)
                return;
            item.PerformClick();
            if (item.HasSubItems && !IsDisposed)
                ShowMenu(item, r);
        }

        /// <summary>Drops the item's SubItems down as a menu below it.</summary>
        private void ShowMenu(BaseItem item, Rectangle r)
        {
            if (menu != null)
                menu.Dispose();
            menu = new ContextMenuStrip();
            menu.ShowItemToolTips = true;
            AddMenuItems(menu.Items, item.SubItems);
            menu.Show(this, new Point(r.X, r.Bottom));
        }

        private static void AddMenuItems(ToolStripItemCollection target, SubItemsCollection source)
        {
            foreach (BaseItem sub in source)
            {
                if (!sub.Visible)
                    continue;
                BaseItem current = sub;
                ToolStripMenuItem mi = new ToolStripMenuItem(sub.Text);
                mi.Enabled = sub.Enabled;
                mi.ToolTipText = sub.Tooltip;
                ButtonItem b = sub as ButtonItem;
                if (b != null)
                {
                    mi.Checked = b.Checked;
                    // Only Image is copied, so a sub item that relies on ImageIndex shows no
                    // picture in this drop-down, whereas DotNetBar draws it from the bar's Images.
                    mi.Image = b.Image;
                }
                if (sub.HasSubItems)
                    AddMenuItems(mi.DropDownItems, sub.SubItems);
                else
                    mi.Click += delegate { current.PerformClick(); };
                target.Add(mi);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                tipTimer.Dispose();
                tip.Dispose();
                if (menu != null)
                    menu.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
