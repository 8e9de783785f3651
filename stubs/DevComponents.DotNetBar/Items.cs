// Stand-in for the commercial DotNetBar WinForms control suite, written from the program's uses:
// the items shown by a Bar, a drop-down menu or a SuperTabControl, and their collection.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>An item of a Bar, a menu or a tab strip. A change shows at once in its owner.</summary>
    public class BaseItem : Component
    {
        private string text = "";
        private string tooltip = "";
        private bool enabled = true;
        private bool visible = true;
        private SubItemsCollection subItems;

        /// <summary>The collection that holds this item; told of every change.</summary>
        internal SubItemsCollection Owner;

        public string Name { get; set; }
        public object Tag { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; Changed(); }
        }

        public string Tooltip
        {
            get { return tooltip; }
            set { tooltip = value ?? ""; Changed(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        public SubItemsCollection SubItems
        {
            get
            {
                if (subItems == null)
                    subItems = new SubItemsCollection(Changed);
                return subItems;
            }
        }

        internal bool HasSubItems
        {
            get { return subItems != null && subItems.Count > 0; }
        }

        public event EventHandler Click;

        public void Refresh()
        {
            Changed();
        }

        internal virtual void PerformClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }

        internal void Changed()
        {
            if (Owner != null)
                Owner.OnChanged();
        }
    }

    /// <summary>A toolbar or menu button with text, image and optional drop-down sub items.</summary>
    public class ButtonItem : BaseItem
    {
        private bool isChecked;
        private Image image;
        private int imageIndex = -1;

        public ButtonItem()
        {
        }

        public ButtonItem(string name)
        {
            Name = name;
        }

        public eButtonStyle ButtonStyle { get; set; }
        public eButtonImageListSelection ImageListSizeSelection { get; set; }

        /// <summary>Items with the same group in one collection keep only one Checked.</summary>
        public string OptionGroup { get; set; }

        public Image Image
        {
            get { return image; }
            set { image = value; Changed(); }
        }

        /// <summary>Index into the owning Bar's Images, used when Image is null.</summary>
        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; Changed(); }
        }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                if (value)
                    UncheckGroup();
                Changed();
            }
        }

        internal void UncheckGroup()
        {
            if (string.IsNullOrEmpty(OptionGroup) || Owner == null)
                return;
            foreach (BaseItem item in Owner)
            {
                ButtonItem other = item as ButtonItem;
                if (other != null && other != this && other.OptionGroup == OptionGroup)
                    other.isChecked = false;
            }
        }

        internal override void PerformClick()
        {
            if (!string.IsNullOrEmpty(OptionGroup))
                Checked = true;
            base.PerformClick();
        }
    }

    /// <summary>A text-only item of a Bar.</summary>
    public class LabelItem : BaseItem
    {
    }

    /// <summary>The close and menu boxes of a SuperTabControl's strip; kept, not shown.</summary>
    public class SuperTabControlBox : BaseItem
    {
        private readonly BaseItem closeBox = new BaseItem();
        private readonly BaseItem menuBox = new BaseItem();

        public BaseItem CloseBox
        {
            get { return closeBox; }
        }

        public BaseItem MenuBox
        {
            get { return menuBox; }
        }
    }

    /// <summary>Items of a Bar, of a ButtonItem's drop-down, or tabs of a SuperTabControl.</summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly Action changed;

        internal SubItemsCollection(Action changed)
        {
            this.changed = changed;
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
                Add(item);
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            item.Owner = this;
            ButtonItem button = item as ButtonItem;
            if (button != null && button.Checked)
                button.UncheckGroup();
            OnChanged();
        }

        protected override void SetItem(int index, BaseItem item)
        {
            this[index].Owner = null;
            base.SetItem(index, item);
            item.Owner = this;
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            foreach (BaseItem item in this)
                item.Owner = null;
            base.ClearItems();
            OnChanged();
        }

        internal void OnChanged()
        {
            if (changed != null)
                changed();
        }
    }
}
