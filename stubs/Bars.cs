// Stand-in for the bars and ribbon control library, drawn with plain Windows Forms controls so
// that the ribbon can be seen and clicked: a ribbon is a tab control, its pages tab pages, its page
// groups group boxes, and its items buttons, check boxes and galleries of toggle buttons.
// Only the members that the module calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars {
    /// <summary>
    /// Holds nothing in this stub; the library's BarManager is a component that owns bars and their
    /// items.
    /// </summary>
    public class BarManager { }
    public class ItemClickEventArgs : EventArgs {
        private readonly BarItem item;
        public ItemClickEventArgs(BarItem item) {
            this.item = item;
        }
        public BarItem Item {
            get { return item; }
        }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
    public abstract class BarItem {
        private string caption;
        private Control control;
        public string Caption {
            get { return caption; }
            set {
                caption = value;
                if(control != null) {
                    control.Text = value;
                }
            }
        }
        public string Hint { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public event ItemClickEventHandler ItemClick;
        public void PerformClick() {
            OnClick();
        }
        protected virtual void OnClick() {
            if(ItemClick != null) {
                ItemClick(this, new ItemClickEventArgs(this));
            }
        }
        /// <summary>
        /// The control that shows the item, made when the item is first put on a page group; a large
        /// item is drawn larger.
        /// </summary>
        internal Control Control {
            get {
                if(control == null) {
                    control = CreateControl();
                    control.Text = caption;
                    control.AutoSize = (RibbonStyle & RibbonItemStyles.Large) == 0;
                    control.MinimumSize = control.AutoSize ? Size.Empty : new Size(90, 60);
                }
                return control;
            }
        }
        protected abstract Control CreateControl();
    }
    public class BarButtonItem : BarItem {
        protected override Control CreateControl() {
            Button button = new Button();
            button.Click += delegate { PerformClick(); };
            return button;
        }
    }
    /// <summary>
    /// A click toggles Checked; CheckedChanged is raised on each change.
    /// </summary>
    public class BarCheckItem : BarItem {
        private bool isChecked;
        private CheckBox checkBox;
        public event ItemClickEventHandler CheckedChanged;
        public bool Checked {
            get { return isChecked; }
            set {
                if(isChecked != value) {
                    isChecked = value;
                    if(checkBox != null) {
                        checkBox.Checked = value;
                    }
                    if(CheckedChanged != null) {
                        CheckedChanged(this, new ItemClickEventArgs(this));
                    }
                }
            }
        }
        protected override void OnClick() {
            Checked = !Checked;
            base.OnClick();
        }
        protected override Control CreateControl() {
            checkBox = new CheckBox();
            checkBox.Appearance = Appearance.Button;
            checkBox.AutoCheck = false;
            checkBox.Checked = isChecked;
            checkBox.Click += delegate { PerformClick(); };
            return checkBox;
        }
    }
    public class BarItemLink {
        private readonly BarItem item;
        private readonly bool beginGroup;
        public BarItemLink(BarItem item, bool beginGroup) {
            this.item = item;
            this.beginGroup = beginGroup;
        }
        public BarItem Item {
            get { return item; }
        }
        public bool BeginGroup {
            get { return beginGroup; }
        }
    }
}
namespace DevExpress.XtraBars.Ribbon {
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public class RibbonForm : Form {
        public RibbonForm() {
            Size = new Size(1200, 600);
        }
    }
    public class RibbonControl : TabControl {
        /// <summary>
        /// Categories are only kept in this stub, and their pages show as plain tabs; the library
        /// draws a coloured header over the pages of a category.
        /// </summary>
        private readonly List<RibbonPageCategory> pageCategories = new List<RibbonPageCategory>();
        public RibbonControl() {
            Dock = DockStyle.Top;
            Height = 150;
        }
        public TabPageCollection Pages {
            get { return TabPages; }
        }
        public IList<RibbonPageCategory> PageCategories {
            get { return pageCategories; }
        }
    }
    public class RibbonPageCategory {
        private readonly string text;
        private readonly Color color;
        private readonly List<RibbonPage> pages = new List<RibbonPage>();
        public RibbonPageCategory(string text, Color color) {
            this.text = text;
            this.color = color;
        }
        public string Text {
            get { return text; }
        }
        public Color Color {
            get { return color; }
        }
        public IList<RibbonPage> Pages {
            get { return pages; }
        }
    }
    public class RibbonPage : TabPage {
        private readonly FlowLayoutPanel groupPanel = new FlowLayoutPanel();
        public RibbonPage(string text) : base(text) {
            groupPanel.Dock = DockStyle.Fill;
            groupPanel.WrapContents = false;
            groupPanel.AutoScroll = true;
            Controls.Add(groupPanel);
        }
        public ControlCollection Groups {
            get { return groupPanel.Controls; }
        }
    }
    public class RibbonPageGroup : GroupBox {
        private readonly FlowLayoutPanel itemPanel = new FlowLayoutPanel();
        private readonly List<BarItemLink> itemLinks = new List<BarItemLink>();
        public RibbonPageGroup(string text) {
            Text = text;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            MinimumSize = new Size(120, 90);
            itemPanel.Location = new Point(6, 18);
            itemPanel.AutoSize = true;
            itemPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            itemPanel.WrapContents = false;
            Controls.Add(itemPanel);
        }
        public IList<BarItemLink> ItemLinks {
            get { return itemLinks.AsReadOnly(); }
        }
        /// <summary>
        /// Puts the item at the position among the group's links; a link that begins a group is set
        /// apart from the one before it.
        /// </summary>
        public BarItemLink InsertItem(int position, BarItem item, bool beginGroup) {
            BarItemLink link = new BarItemLink(item, beginGroup);
            itemLinks.Insert(position, link);
            itemPanel.Controls.Add(item.Control);
            itemPanel.Controls.SetChildIndex(item.Control, position);
            if(beginGroup) {
                item.Control.Margin = new Padding(16, 3, 3, 3);
            }
            return link;
        }
    }
    public class GalleryItem {
        private readonly string caption;
        private readonly object value;
        private bool isChecked;
        internal RadioButton button;
        public GalleryItem(string caption, object value) {
            this.caption = caption;
            this.value = value;
        }
        public string Caption {
            get { return caption; }
        }
        public object Value {
            get { return value; }
        }
        public bool Checked {
            get { return isChecked; }
            set {
                isChecked = value;
                if(button != null) {
                    button.Checked = value;
                }
            }
        }
    }
    public class GalleryItemClickEventArgs : EventArgs {
        private readonly GalleryItem item;
        public GalleryItemClickEventArgs(GalleryItem item) {
            this.item = item;
        }
        public GalleryItem Item {
            get { return item; }
        }
    }
    /// <summary>
    /// A gallery of entries shown as toggle buttons; a click on one raises GalleryItemClick.
    /// </summary>
    public class RibbonGalleryBarItem : BarItem {
        private readonly List<GalleryItem> items = new List<GalleryItem>();
        /// <summary>
        /// Entries sit directly on the item in this stub; the library's RibbonGalleryBarItem keeps
        /// them in groups under its Gallery.
        /// </summary>
        public IList<GalleryItem> Items {
            get { return items; }
        }
        public event EventHandler<GalleryItemClickEventArgs> GalleryItemClick;
        public void PerformGalleryItemClick(GalleryItem item) {
            if(GalleryItemClick != null) {
                GalleryItemClick(this, new GalleryItemClickEventArgs(item));
            }
        }
        /// <summary>
        /// Buttons are made once, on first access to Control, so entries added later get no button
        /// in this stub, whereas the library shows entries added at any time.
        /// </summary>
        protected override Control CreateControl() {
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.WrapContents = false;
            foreach(GalleryItem item in items) {
                GalleryItem clickedItem = item;
                item.button = new RadioButton();
                item.button.Text = item.Caption;
                item.button.Appearance = Appearance.Button;
                item.button.AutoCheck = false;
                item.button.AutoSize = true;
                item.button.Checked = item.Checked;
                item.button.Click += delegate { PerformGalleryItemClick(clickedItem); };
                panel.Controls.Add(item.button);
            }
            return panel;
        }
    }
}
