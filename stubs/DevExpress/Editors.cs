// Plain stand-in for the third-party control suite's forms, panels, buttons and check boxes,
// built on Windows Forms; members the view calls only.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple }

    public enum CheckStyles { Standard, UserDefined }

    public enum PictureSizeMode { Squeeze }
}

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        public XtraForm()
        {
            Appearance = new AppearanceObject { Owner = this };
        }

        public AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance = new AppearanceObject { Owner = this };
        }

        public AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class XtraScrollableControl : Panel
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
        }
    }

    /// <summary>Panel that draws a one-pixel border unless BorderStyle is NoBorder.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
            Appearance = new AppearanceObject { Owner = this };
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; PerformLayout(); Invalidate(); }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                int b = borderStyle == BorderStyles.NoBorder ? 0 : 2;
                return new Rectangle(r.X + b, r.Y + b + HeaderHeight, r.Width - 2 * b, r.Height - 2 * b - HeaderHeight);
            }
        }

        internal virtual int HeaderHeight
        {
            get { return 0; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderStyle != BorderStyles.NoBorder)
            {
                Color c = Appearance.BorderColor.IsEmpty ? SystemColors.ControlDark : Appearance.BorderColor;
                using (Pen pen = new Pen(c))
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>Panel with a caption bar; AutoSize fits the height to the children.</summary>
    public class GroupControl : PanelControl
    {
        private bool showCaption = true;

        public bool ShowCaption
        {
            get { return showCaption; }
            set { showCaption = value; PerformLayout(); Invalidate(); }
        }

        internal override int HeaderHeight
        {
            get { return showCaption ? Font.Height + 6 : 0; }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            int h = Height - DisplayRectangle.Height;
            foreach (Control c in Controls)
            {
                if (c.Visible)
                    h += c.Height;
            }
            return new Size(Width, System.Math.Max(h, MinimumSize.Height));
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (AutoSize)
            {
                int h = GetPreferredSize(Size.Empty).Height;
                if (h != Height)
                    Height = h;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (showCaption)
            {
                Rectangle r = new Rectangle(1, 1, Width - 2, HeaderHeight - 1);
                using (Brush b = new SolidBrush(Color.FromArgb(221, 232, 246)))
                    e.Graphics.FillRectangle(b, r);
                r.X += 4;
                using (Font bold = new Font(Font, FontStyle.Bold))
                    TextRenderer.DrawText(e.Graphics, Text, bold, r, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }
    }

    /// <summary>Button that draws its own text, so the text also shows on low buttons.</summary>
    public class SimpleButton : Button
    {
        private bool painting;

        public new Image Image
        {
            get { return base.Image; }
            set
            {
                base.Image = value;
                ImageAlign = ContentAlignment.MiddleLeft;
            }
        }

        public override string Text
        {
            get { return painting ? "" : base.Text; }
            set { base.Text = value; }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            painting = true;
            base.OnPaint(pevent);
            painting = false;
            int left = Image == null ? 0 : Image.Width + 4;
            RectangleF r = new RectangleF(left, 0, Width - left, Height);
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip))
            using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
                pevent.Graphics.DrawString(Text, Font, brush, r, format);
            }
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit { Owner = this };
            AutoSize = true;
        }

        public RepositoryItemCheckEdit Properties { get; }
        public bool AutoSizeInLayoutControl { get; set; }
        public object StyleController { get; set; }
    }
}
