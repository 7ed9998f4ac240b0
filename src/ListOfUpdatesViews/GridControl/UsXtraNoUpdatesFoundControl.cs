using System.Windows.Forms;
using DevExpress.XtraEditors;
using TELRAVIK.UpdateWizard.UpdateView.Properties;

namespace TELRAVIK.UpdateWizard.UpdateView.ListOfUpdatesViews.GridControl
{
    /// <summary>
    /// Shown in place of the list when no update applies.
    /// </summary>
    public class UsXtraNoUpdatesFoundControl : XtraUserControl
    {
        public UsXtraNoUpdatesFoundControl()
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Name = "noUpdatesFoundLabel";
            label.Text = Resources.NoUpdatesFound;
            Controls.Add(label);
        }
    }
}
