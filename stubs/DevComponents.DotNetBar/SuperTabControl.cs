// Stand-in for the commercial DotNetBar WinForms control suite, written from the program's uses:
// the tab control whose tabs are items, each with a panel (AttachedControl) and a close box.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A tab of a SuperTabControl; AttachedControl is the panel shown while it is selected.</summary>
    public class SuperTabItem : BaseItem
    {
        private Control attachedControl;

        public bool GlobalItem { get; set; }

        public Control AttachedControl
        {
            get { return attachedControl; }
            set
            {
                attachedControl = value;
                SuperTabControlPanel panel = value as SuperTabControlPanel;
                if (panel != null && panel.TabItem != this)
                    panel.TabItem = this;
                Changed();
            }
        }
    }

    /// <summary>The panel of a SuperTabItem.</summary>
    public class SuperTabControlPanel : Panel
    {
        private SuperTabItem tabItem;

        public SuperTabItem TabItem
        {
            get { return tabItem; }
            set
            {
                tabItem = value;
                if (value != null && value.AttachedControl != this)
                    value.AttachedControl = this;
            }
        }
    }

    public class SuperTabStripTabItemCloseEventArgs : CancelEventArgs
    {
        private readonly BaseItem tab;

        public SuperTabStripTabItemCloseEventArgs(BaseItem tab)
        {
            this.tab = tab;
        }

        public BaseItem Tab
        {
            get { return tab; }
        }
    }

    public class SuperTabStripSelectedTabChangedEventArgs : EventArgs
    {
        private readonly BaseItem oldValue;
        private readonly BaseItem newValue;

        public SuperTabStripSelectedTabChangedEventArgs(BaseItem oldValue, BaseItem newValue)
        {
            this.oldValue = oldValue;
            this.newValue = newValue;
        }

        public BaseItem OldValue
        {
            get { return oldValue; }
        }

        public BaseItem NewValue
        {
            get { return newValue; }
        }
    }

    /// <summary>
    /// Tabs drawn in a strip along the top; the selected tab's AttachedControl fills the area
    /// below and the others are hidden. A hidden tab (Visible false) is not drawn. Each tab's
    /// close box raises TabItemClose and, unless cancelled, removes the tab and its panel.
    /// </summary>
    public class SuperTabControl : Control, ISupportInitialize
    {
        private readonly SubItemsCollection tabs;
        private readonly SuperTabControlBox controlBox = new SuperTabControlBox();
        private SuperTabItem selected;
        private SuperTabItem reported;
        private bool syncing;
        private bool closeButtonOnTabsVisible;
        private Font tabFont;
        private Font selectedTabFont;

        public SuperTabControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            tabs = new SubItemsCollection(Sync);
        }

        public event EventHandler<SuperTabStripTabItemCloseEventArgs> TabItemClose;
        public event EventHandler<SuperTabStripSelectedTabChangedEventArgs> SelectedTabChanged;

        /// <summary>
        /// ReorderTabsEnabled is only stored: the mouse handling below selects or closes a tab but
        /// never drags one, unlike DotNetBar, where this setting lets the user drag tabs to a new
        /// place in the strip.
        /// </summary>
        public bool ReorderTabsEnabled { get; set; }

        public SuperTabControlBox ControlBox
        {
            get { return controlBox; }
        }

        public SubItemsCollection Tabs
        {
            get { return tabs; }
        }

        public bool CloseButtonOnTabsVisible
        {
            get { return closeButtonOnTabsVisible; }
            set { closeButtonOnTabsVisible = value; Invalidate(); }
        }

        public Font TabFont
        {
            get { return tabFont ?? Font; }
            set { tabFont = value; Invalidate(); }
        }

        public Font SelectedTabFont
        {
            get { return selectedTabFont ?? TabFont; }
            set { selectedTabFont = value; Invalidate(); }
        }

        public SuperTabItem SelectedTab
        {
            get { return selected; }
            set { selected = value; Sync(); }
        }

        public int SelectedTabIndex
        {
            get { return selected == null ? -1 : tabs.IndexOf(selected); }
            set { SelectedTab = value >= 0 && value < tabs.Count ? tabs[value] as SuperTabItem : null; }
        }

        /// <summary>Adds a tab with an empty panel that fills the control; the panel hosts a form.</summary>
        public SuperTabItem CreateTab(string text)
        {
            SuperTabItem tab = new SuperTabItem();
            tab.Text = text;
            SuperTabControlPanel panel = new SuperTabControlPanel();
            panel.Dock = DockStyle.Fill;
            Controls.Add(panel);
            tab.AttachedControl = panel;
            tabs.Add(tab);
            return tab;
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

        /// <summary>Settles the selection (first shown tab when none is valid) and shows only its panel.</summary>
        private void Sync()
        {
            if (syncing)
                return;
            syncing = true;
            try
            {
                if (selected == null || !selected.Visible || !tabs.Contains(selected))
                {
                    selected = null;
                    foreach (BaseItem item in tabs)
                    {
                        SuperTabItem tab = item as SuperTabItem;
                        if (tab != null && tab.Visible)
                        {
                            selected = tab;
                            break;
                        }
                    }
                }
                foreach (BaseItem item in tabs)
                {
                    SuperTabItem tab = item as SuperTabItem;
                    if (tab == null || tab.AttachedControl == null)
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
            if (reported != selected)
            {
                SuperTabStripSelectedTabChangedEventArgs e = new SuperTabStripSelectedTabChangedEventArgs(reported, selected);
                reported = selected;
                if (SelectedTabChanged != null)
                    SelectedTabChanged(this, e);
            }
        }

        private List<TabHeader> Headers()
        {
            List<TabHeader> headers = new List<TabHeader>();
            foreach (BaseItem item in tabs)
                if (item.Visible)
                    headers.Add(new TabHeader(item, item.Text));
            TabStrip.Layout(headers, selected, TabFont, SelectedTabFont, closeButtonOnTabsVisible);
            return headers;
        }

        private void CloseTab(SuperTabItem tab)
        {
            SuperTabStripTabItemCloseEventArgs e = new SuperTabStripTabItemCloseEventArgs(tab);
            if (TabItemClose != null)
                TabItemClose(this, e);
            if (e.Cancel || !tabs.Contains(tab))
                return;
            int i = tabs.IndexOf(tab);
            if (tab == selected)
                selected = (i + 1 < tabs.Count ? tabs[i + 1] : i > 0 ? tabs[i - 1] : null) as SuperTabItem;
            Control panel = tab.AttachedControl;
            tabs.Remove(tab);
            if (panel != null && panel.Parent == this)
            {
                Controls.Remove(panel);
                panel.Dispose();
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            Sync();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            TabStrip.Paint(e.Graphics, this, Headers(), selected, TabFont, SelectedTabFont);
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            TabHeader h = TabStrip.HitTest(Headers(), e.Location);
            if (h == null)
                return;
            SuperTabItem tab = h.Tab as SuperTabItem;
            if (h.CloseBox.Contains(e.Location) && tab != null)
                CloseTab(tab);
            else
                SelectedTab = tab;
        }
    }
}
