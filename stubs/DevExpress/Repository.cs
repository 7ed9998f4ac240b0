// Plain stand-in for the third-party control suite's in-place editor settings (repository
// items), built on Windows Forms; members the view calls only.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of a grid cell editor; the grid draws cells from them.</summary>
    public class RepositoryItem : ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public bool ReadOnly { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        internal Control Owner;
        private string caption;

        public CheckStyles CheckStyle { get; set; }
        public Image PictureChecked { get; set; }
        public Image PictureUnchecked { get; set; }
        public Image PictureGrayed { get; set; }

        /// <summary>Text of the owning CheckEdit.</summary>
        public string Caption
        {
            get { return Owner != null ? Owner.Text : caption; }
            set
            {
                caption = value;
                if (Owner != null)
                    Owner.Text = value;
            }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItem
    {
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public Image InitialImage { get; set; }
        public string NullText { get; set; }
        public PictureSizeMode SizeMode { get; set; }
    }
}
