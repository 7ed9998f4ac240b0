using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    /// <summary>
    /// This class represents the dialog informing the user that they are about to close the
    /// Update Service during an update install.  It's provided as a Xtra Form because it is a
    /// modal dialog that must be opened on the same thread as all of the form opening and
    /// closing.
    /// </summary>
    public partial class ConfirmExitDialog : XtraForm
    {
        /// <summary>
        /// Initializes an instance of the confirm exit dialog.  Takes a message to display and a
        /// caption (title bar value).
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        public ConfirmExitDialog(string text, string caption)
        {
            InitializeComponent();
            // Localize runs after InitializeComponent so the named controls exist, and before
            // caption and message are set so those two values are not replaced by resource text.
            Localizer.Localize(this);

            Text = caption;
            message.Text = text;                        
        }       
    }
}
