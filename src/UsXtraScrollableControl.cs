/*
 * A subclass of the DevExpress XtraScrollableControl that adds no members or behaviour of its own.
 * Its empty constructor leaves every setting at the base class defaults.
 */
using System.Windows.Forms;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateView;
using TELRAVIK.UpdateWizard.UpdateView.Properties;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using NationalInstruments.AST;
using TELRAVIK.UpdateWizard.UpdateView.Controls;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    /// <summary>
    /// Scrollable control used by the update service user interface.
    /// </summary>
    internal class UsXtraScrollableControl : DevExpress.XtraEditors.XtraScrollableControl
    {
        public UsXtraScrollableControl()
        {
        }
    }
}
