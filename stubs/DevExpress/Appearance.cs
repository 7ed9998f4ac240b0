// Plain stand-in for the third-party control suite's appearance and look-and-feel settings,
// built on Windows Forms; members the view calls only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum DefaultBoolean { True, False, Default }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    /// <summary>
    /// Colours, font and image of a control or grid element. Font and ForeColor that are not set
    /// here come from parentAppearance (set by reflection in HyperlinkControl).
    /// </summary>
    public class AppearanceObject
    {
        private AppearanceObject parentAppearance;
        private Font font;
        private Color foreColor, backColor;
        private Image image;
        internal Control Owner;

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Color BorderColor { get; set; }

        public Font Font
        {
            get { return GetFont(Control.DefaultFont); }
            set { font = value; Changed(); }
        }

        public Color ForeColor
        {
            get { return GetForeColor(Color.Empty); }
            set { foreColor = value; Changed(); }
        }

        public Color BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                if (Owner != null && !value.IsEmpty)
                {
                    try { Owner.BackColor = value; }
                    catch (ArgumentException) { }
                }
                Changed();
            }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Changed(); }
        }

        internal Font GetFont(Font fallback)
        {
            return font ?? (parentAppearance != null ? parentAppearance.GetFont(fallback) : fallback);
        }

        internal Color GetForeColor(Color fallback)
        {
            return !foreColor.IsEmpty ? foreColor : parentAppearance != null ? parentAppearance.GetForeColor(fallback) : fallback;
        }

        internal AppearanceObject Clone()
        {
            AppearanceObject copy = (AppearanceObject)MemberwiseClone();
            copy.Owner = null;
            return copy;
        }

        private void Changed()
        {
            if (Owner != null)
            {
                Owner.PerformLayout();
                Owner.Invalidate();
            }
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat }

    /// <summary>Skin settings; accepted and ignored.</summary>
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container)
        {
            container.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        /// <summary>
        /// Empty here, so forms keep their system borders; in DevExpress this call turns on skin
        /// painting of form title bars and borders.
        /// </summary>
        public static void EnableFormSkins()
        {
        }
    }
}
