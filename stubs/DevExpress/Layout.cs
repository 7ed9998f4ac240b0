// Plain stand-in for the third-party control suite's layout control, built on Windows Forms;
// members the view calls only.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never }

    public enum LayoutType { Horizontal, Vertical }

    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left, Right, Top, Bottom;
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, Custom }

    public class OptionsItemText
    {
        public int TextToControlDistance { get; set; }
    }

    /// <summary>An item of a layout group; its designer Size gives its share of the space.</summary>
    public class BaseLayoutItem : ISupportInitialize
    {
        private LayoutVisibility visibility;
        internal LayoutControl Owner;

        public BaseLayoutItem()
        {
            Padding = new Utils.Padding(5, 5, 5, 5);
            TextVisible = true;
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Utils.Padding Padding { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; }

        public LayoutVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                if (Owner != null)
                    Owner.PerformLayout();
            }
        }

        internal bool Shown
        {
            get { return visibility == LayoutVisibility.Always; }
        }

        /// <summary>Large items share the space that the small ones leave.</summary>
        internal bool Large
        {
            // The 100-pixel threshold is this stub's own rule; the real layout control sizes its
            // items from their size constraints and has no such cut-off.
            get { return Size.Height >= 100; }
        }

        internal virtual void Arrange(Rectangle r, LayoutControl owner, bool shown)
        {
            Owner = owner;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
        public Size MaxSize { get; set; }
        /// <summary>
        /// MinSize, MaxSize and SizeConstraintsType are only stored: Arrange gives empty space an
        /// even share of the row's slack, while the real control keeps a Custom item within its
        /// MinSize and MaxSize.
        /// </summary>
        public Size MinSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public ContentAlignment ControlAlignment { get; set; }
        public int TextToControlDistance { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();

        internal override void Arrange(Rectangle r, LayoutControl owner, bool shown)
        {
            base.Arrange(r, owner, shown);
            if (Control == null)
                return;
            Control.Visible = shown;
            if (!shown)
                return;
            // The control gets the whole padded cell and no caption is placed; the real item shows
            // its Text beside the control when TextVisible is true.
            Rectangle c = new Rectangle(r.X + Padding.Left, r.Y + Padding.Top,
                r.Width - Padding.Left - Padding.Right, r.Height - Padding.Top - Padding.Bottom);
            if ((ControlAlignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                Control.Location = new Point(c.Right - Control.Width, c.Y + (c.Height - Control.Height) / 2);
            else
                Control.Bounds = c;
        }
    }

    /// <summary>
    /// Lays out its visible items: in one row when they share a designer row (empty space takes
    /// the slack), else stacked top-down where the large items share the height left by the small
    /// ones, or sit side by side when DefaultLayoutType is Horizontal.
    /// </summary>
    public class LayoutControlGroup : BaseLayoutItem
    {
        private LayoutType defaultLayoutType = LayoutType.Vertical;

        public LayoutControlGroup()
        {
            Padding = new Utils.Padding(0, 0, 0, 0);
        }

        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
        public bool AllowCustomizeChildren { get; set; }
        public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        /// <summary>
        /// Arrange reads neither GroupBordersVisible nor Spacing, whereas the real group draws a
        /// border and caption when its borders are visible.
        /// </summary>
        public bool GroupBordersVisible { get; set; }
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        public Utils.Padding Spacing { get; set; }

        public LayoutType DefaultLayoutType
        {
            get { return defaultLayoutType; }
            set
            {
                defaultLayoutType = value;
                if (Owner != null)
                    Owner.PerformLayout();
            }
        }

        internal override void Arrange(Rectangle bounds, LayoutControl owner, bool shown)
        {
            base.Arrange(bounds, owner, shown);
            List<BaseLayoutItem> visible = Items.Where(i => shown && i.Shown)
                .OrderBy(i => i.Location.Y).ThenBy(i => i.Location.X).ToList();
            foreach (BaseLayoutItem hidden in Items.Except(visible))
                hidden.Arrange(Rectangle.Empty, owner, false);
            if (visible.Count == 0)
                return;
            Rectangle r = new Rectangle(bounds.X + Padding.Left, bounds.Y + Padding.Top,
                bounds.Width - Padding.Left - Padding.Right, bounds.Height - Padding.Top - Padding.Bottom);

            if (visible.Count > 1 && visible.All(i => i.Location.Y == visible[0].Location.Y))
            {
                int fixedWidth = visible.Where(i => !(i is EmptySpaceItem)).Sum(i => Width(i));
                int empties = System.Math.Max(1, visible.Count(i => i is EmptySpaceItem));
                int x = r.X;
                foreach (BaseLayoutItem item in visible)
                {
                    int w = item is EmptySpaceItem ? (r.Width - fixedWidth) / empties : Width(item);
                    item.Arrange(new Rectangle(x, r.Y, w, r.Height), owner, true);
                    x += w;
                }
                return;
            }

            List<BaseLayoutItem> large = visible.Where(i => i.Large).ToList();
            if (large.Count == 0)
                large = visible;
            int rest = r.Height - visible.Except(large).Sum(i => i.Size.Height);
            int largeSum = System.Math.Max(1, large.Sum(i => i.Size.Height));
            bool sideBySide = defaultLayoutType == LayoutType.Horizontal && large.Count > 1;
            int y = r.Y, bandY = -1, bandX = r.X;
            foreach (BaseLayoutItem item in visible)
            {
                if (!large.Contains(item))
                {
                    item.Arrange(new Rectangle(r.X, y, r.Width, item.Size.Height), owner, true);
                    y += item.Size.Height;
                }
                else if (sideBySide)
                {
                    if (bandY < 0)
                    {
                        bandY = y;
                        y += rest;
                    }
                    int w = item == large[large.Count - 1] ? r.Right - bandX : r.Width / large.Count;
                    item.Arrange(new Rectangle(bandX, bandY, w, rest), owner, true);
                    bandX += w;
                }
                else
                {
                    int h = (int)((long)rest * item.Size.Height / largeSum);
                    item.Arrange(new Rectangle(r.X, y, r.Width, h), owner, true);
                    y += h;
                }
            }
        }

        private static int Width(BaseLayoutItem item)
        {
            LayoutControlItem controlItem = item as LayoutControlItem;
            if (controlItem != null && controlItem.Control != null && controlItem.Control.AutoSize)
                return controlItem.Control.PreferredSize.Width + controlItem.Padding.Left + controlItem.Padding.Right;
            return item.Size.Width;
        }
    }

    /// <summary>Container that places its controls through the Root group's items.</summary>
    public class LayoutControl : Panel, ISupportInitialize
    {
        public LayoutControlGroup Root { get; set; }
        /// <summary>
        /// Only stored: this stub opens no customization menu, unlike the real control, which
        /// offers one on right-click when this is true.
        /// </summary>
        public bool AllowCustomizationMenu { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Root != null)
                Root.Arrange(DisplayRectangle, this, true);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            PerformLayout();
        }
    }
}
