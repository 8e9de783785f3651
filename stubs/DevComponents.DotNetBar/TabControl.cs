// Stand-in for the commercial DotNetBar WinForms control suite, written from the program's uses:
// the tab control with TabItem components and their TabControlPanel pages.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A colour holder of an ItemStyle.</summary>
    public class ColorEx
    {
        public Color Color { get; set; }
    }

    /// <summary>Background and border of a TabControlPanel.</summary>
    public class ItemStyle
    {
        private readonly ColorEx backColor1 = new ColorEx();
        private readonly ColorEx backColor2 = new ColorEx();
        private readonly ColorEx borderColor = new ColorEx();

        public ColorEx BackColor1
        {
            get { return backColor1; }
        }

        public ColorEx BackColor2
        {
            get { return backColor2; }
        }

        public ColorEx BorderColor
        {
            get { return borderColor; }
        }

        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; }
        public int GradientAngle { get; set; }
    }

    /// <summary>A tab of a TabControl; AttachedControl is the page shown while it is selected.</summary>
    public class TabItem : Component
    {
        private string text = "";
        private bool visible = true;
        private Control attachedControl;

        internal TabControl Owner;

        public TabItem(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public string Name { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        public Control AttachedControl
        {
            get { return attachedControl; }
            set
            {
                attachedControl = value;
                TabControlPanel panel = value as TabControlPanel;
                if (panel != null && panel.TabItem != this)
                    panel.TabItem = this;
                Changed();
            }
        }

        private void Changed()
        {
            if (Owner != null)
                Owner.Sync();
        }
    }

    /// <summary>The page of a TabItem, drawn with its Style.</summary>
    public class TabControlPanel : Panel
    {
        private readonly ItemStyle style = new ItemStyle();
        private TabItem tabItem;

        public ItemStyle Style
        {
            get { return style; }
        }

        public TabItem TabItem
        {
            get { return tabItem; }
            set
            {
                tabItem = value;
                if (value != null && value.AttachedControl != this)
                    value.AttachedControl = this;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            Color c1 = style.BackColor1.Color;
            if (c1.IsEmpty || r.Width <= 0 || r.Height <= 0)
                base.OnPaintBackground(e);
            else
            {
                Color c2 = style.BackColor2.Color.IsEmpty ? c1 : style.BackColor2.Color;
                using (LinearGradientBrush br = new LinearGradientBrush(r, c1, c2, style.GradientAngle))
                    e.Graphics.FillRectangle(br, r);
            }
            if (style.Border != eBorderType.SingleLine)
                return;
            using (Pen pen = new Pen(style.BorderColor.Color.IsEmpty ? SystemColors.ControlDark : style.BorderColor.Color))
            {
                if ((style.BorderSide & eBorderSide.Left) != 0)
                    e.Graphics.DrawLine(pen, 0, 0, 0, r.Height - 1);
                if ((style.BorderSide & eBorderSide.Right) != 0)
                    e.Graphics.DrawLine(pen, r.Width - 1, 0, r.Width - 1, r.Height - 1);
                if ((style.BorderSide & eBorderSide.Bottom) != 0)
                    e.Graphics.DrawLine(pen, 0, r.Height - 1, r.Width - 1, r.Height - 1);
            }
        }
    }

    /// <summary>The tabs of a TabControl.</summary>
    public class TabsCollection : Collection<TabItem>
    {
        private readonly TabControl owner;

        internal TabsCollection(TabControl owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, TabItem item)
        {
            base.InsertItem(index, item);
            item.Owner = owner;
            owner.Sync();
        }

        protected override void SetItem(int index, TabItem item)
        {
            this[index].Owner = null;
            base.SetItem(index, item);
            item.Owner = owner;
            owner.Sync();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
            owner.Sync();
        }

        protected override void ClearItems()
        {
            foreach (TabItem item in this)
                item.Owner = null;
            base.ClearItems();
            owner.Sync();
        }
    }

    /// <summary>
    /// Tabs drawn in a strip along the top; the selected tab's page fills the area below and the
    /// other pages are hidden. A tab whose Visible is false is not drawn and cannot stay selected.
    /// </summary>
    public class TabControl : Control, ISupportInitialize
    {
        private readonly TabsCollection tabs;
        private TabItem selected;
        private bool syncing;
        private Font selectedTabFont;

        public TabControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            tabs = new TabsCollection(this);
        }

        /// <summary>
        /// CanReorderTabs is only stored and nothing here lets the user drag a tab to a new place,
        /// whereas the DotNetBar control allows that reordering when it is true.
        /// </summary>
        public bool CanReorderTabs { get; set; }
        /// <summary>
        /// Style and TabLayoutType are only stored, and the strip is always drawn and laid out the
        /// same way, whereas the DotNetBar control changes the look of its tabs by the strip style
        /// and arranges them by the layout type.
        /// </summary>
        public eTabStripStyle Style { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }

        public TabsCollection Tabs
        {
            get { return tabs; }
        }

        public Font SelectedTabFont
        {
            get { return selectedTabFont ?? Font; }
            set { selectedTabFont = value; Invalidate(); }
        }

        public int SelectedTabIndex
        {
            get { return selected == null ? -1 : tabs.IndexOf(selected); }
            set
            {
                selected = value >= 0 && value < tabs.Count ? tabs[value] : null;
                Sync();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Sync();
        }

        public override Rectangle DisplayRectangle
        {
            get { return TabStrip.PanelArea(this); }
        }

        internal void Sync()
        {
            if (syncing)
                return;
            syncing = true;
            try
            {
                if (selected == null || !selected.Visible || !tabs.Contains(selected))
                {
                    selected = null;
                    foreach (TabItem tab in tabs)
                    {
                        if (tab.Visible)
                        {
                            selected = tab;
                            break;
                        }
                    }
                }
                foreach (TabItem tab in tabs)
                {
                    if (tab.AttachedControl == null)
                        continue;
                    if (tab.AttachedControl.Parent != this)
                        Controls.Add(tab.AttachedControl);
                    tab.AttachedControl.Visible = tab == selected;
                }
                Invalidate();
            }
            finally
            {
                syncing = false;
            }
        }

        private List<TabHeader> Headers()
        {
            List<TabHeader> headers = new List<TabHeader>();
            foreach (TabItem tab in tabs)
                if (tab.Visible)
                    headers.Add(new TabHeader(tab, tab.Text));
            TabStrip.Layout(headers, selected, Font, SelectedTabFont, false);
            return headers;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            Sync();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            TabStrip.Paint(e.Graphics, this, Headers(), selected, Font, SelectedTabFont);
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            TabHeader h = e.Button == MouseButtons.Left ? TabStrip.HitTest(Headers(), e.Location) : null;
            if (h != null)
            {
                selected = (TabItem)h.Tab;
                Sync();
            }
        }
    }
}
