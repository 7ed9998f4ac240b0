// Plain stand-in for the third-party control suite's menu bars, built on Windows Forms (a
// MenuStrip); members the view calls only.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarCanDockStyle { Top }

    public enum BarDockStyle { Top }

    public class ItemClickEventArgs : System.EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarShortcut
    {
        public BarShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    /// <summary>A menu command; its menu item follows later changes of Caption, Enabled and Glyph.</summary>
    public class BarItem
    {
        private string caption;
        private bool enabled = true;
        private Image glyph;
        private ToolStripMenuItem menuItem;

        public int Id { get; set; }
        public string Name { get; set; }
        public BarShortcut ItemShortcut { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; Update(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Update(); }
        }

        public Image Glyph
        {
            get { return glyph; }
            set { glyph = value; Update(); }
        }

        public event ItemClickEventHandler ItemClick;

        internal ToolStripMenuItem MenuItem
        {
            get
            {
                if (menuItem == null)
                {
                    menuItem = new ToolStripMenuItem();
                    menuItem.Click += delegate { OnClick(); };
                    Update();
                }
                return menuItem;
            }
        }

        internal virtual void Update()
        {
            if (menuItem == null)
                return;
            menuItem.Text = caption;
            menuItem.Enabled = enabled;
            menuItem.Image = glyph;
            // The shortcut is copied only when the menu item is made or when Caption, Enabled or
            // Glyph change, and null never clears it; DevExpress applies ItemShortcut whenever it
            // is set.
            if (ItemShortcut != null)
                menuItem.ShortcutKeys = ItemShortcut.Key;
        }

        internal virtual void OnClick()
        {
            if (ItemClick != null)
                ItemClick(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    /// <summary>Menu item that toggles Checked when clicked.</summary>
    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                Update();
                if (CheckedChanged != null)
                    CheckedChanged(this, new ItemClickEventArgs(this));
            }
        }

        public event ItemClickEventHandler CheckedChanged;

        internal override void Update()
        {
            base.Update();
            MenuItem.Checked = isChecked;
        }

        internal override void OnClick()
        {
            Checked = !Checked;
            base.OnClick();
        }
    }

    /// <summary>A menu holding the items of its links.</summary>
    public class BarSubItem : BarItem
    {
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
    }

    public class OptionsBar
    {
        public bool DrawDragBorder { get; set; }
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        /// <summary>
        /// Stored only: in DevExpress the dock style, row and column place the bar, while here
        /// nothing reads them.
        /// </summary>
        public BarCanDockStyle CanDockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public OptionsBar OptionsBar { get; } = new OptionsBar();
        public string Text { get; set; }
    }

    public class BarDockControl : Control
    {
    }

    /// <summary>
    /// Builds a MenuStrip from the main menu's links at EndInit (or when Form is set outside
    /// BeginInit/EndInit) and puts it in the top dock control, or on the form when there is none.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        private Control form;
        private bool initializing;
        private MenuStrip menuStrip;

        public BarManager(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// These flags are stored and change nothing here, unlike DevExpress, where they govern the
        /// bar manager's customization and menu display.
        /// </summary>
        public bool AllowCustomization { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        public bool ShowFullMenus { get; set; }
        public int MaxItemId { get; set; }
        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public Bar MainMenu { get; set; }

        public Control Form
        {
            get { return form; }
            set
            {
                form = value;
                if (!initializing)
                    BuildMenu();
            }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            BuildMenu();
        }

        private void BuildMenu()
        {
            // Only the main menu, or failing that the first bar, becomes a MenuStrip; DevExpress
            // shows every bar in Bars, but here the other bars are never drawn.
            Bar bar = MainMenu ?? (Bars.Count > 0 ? Bars[0] : null);
            if (form == null || bar == null || bar.LinksPersistInfo.Count == 0)
                return;
            if (menuStrip == null)
            {
                menuStrip = new MenuStrip();
                menuStrip.Dock = DockStyle.Fill;
                BarDockControl top = DockControls.Find(c => c.Dock == DockStyle.Top);
                if (top != null)
                {
                    top.Controls.Add(menuStrip);
                }
                else
                {
                    menuStrip.Dock = DockStyle.Top;
                    form.Controls.Add(menuStrip);
                }
                if (form is Form)
                    ((Form)form).MainMenuStrip = menuStrip;
            }
            menuStrip.Items.Clear();
            AddLinks(menuStrip.Items, bar.LinksPersistInfo);
        }

        private static void AddLinks(ToolStripItemCollection target, List<LinkPersistInfo> links)
        {
            foreach (LinkPersistInfo link in links)
            {
                if (link.BeginGroup && target.Count > 0)
                    target.Add(new ToolStripSeparator());
                ToolStripMenuItem menuItem = link.Item.MenuItem;
                target.Add(menuItem);
                BarSubItem sub = link.Item as BarSubItem;
                if (sub != null)
                {
                    menuItem.DropDownItems.Clear();
                    AddLinks(menuItem.DropDownItems, sub.LinksPersistInfo);
                }
            }
        }
    }
}
