/*
 * Builds an OK/Cancel dialog in the constructor with a fixed-height message at the top and a
 * read-only list of update names below it. The caller shows the dialog and reads its DialogResult;
 * OK means the listed changes are accepted.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    /// <summary>
    /// Asks whether the listed updates may change their check state with the one the user
    /// changed; OK accepts, Cancel declines.
    /// </summary>
    public class RequiredUpdatesMessage : XtraForm
    {
        /// <summary>
        /// The updates list must not be null; an empty list shows an empty box.
        /// </summary>
        public RequiredUpdatesMessage(string message, string caption, List<UpdateBase> updates)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(440, 240);
            Padding = new Padding(10);

            Label messageLabel = new Label();
            messageLabel.Name = "messageLabel";
            messageLabel.Dock = DockStyle.Top;
            messageLabel.Height = 40;
            messageLabel.Text = message;

            ListBox updateList = new ListBox();
            updateList.Name = "updateList";
            updateList.Dock = DockStyle.Fill;
            // With no selection allowed, the list only displays the names.
            updateList.SelectionMode = SelectionMode.None;
            foreach (UpdateBase update in updates)
            {
                // Each item stores the display string, not the update object, so the items cannot
                // be mapped back to updates.
                updateList.Items.Add(update.GetDisplayName());
            }

            Button okButton = new Button();
            okButton.Name = "okButton";
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Dock = DockStyle.Right;
            Button cancelButton = new Button();
            cancelButton.Name = "cancelButton";
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Dock = DockStyle.Right;
            Panel buttonPanel = new Panel();
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Height = 30;
            buttonPanel.Padding = new Padding(0, 6, 0, 0);
            buttonPanel.Controls.Add(cancelButton);
            // Both buttons dock right and are laid out from last added to first, so OK takes the
            // far right and Cancel sits to its left.
            buttonPanel.Controls.Add(okButton);

            // The Fill list is added first so that it is laid out last and takes the space between
            // the message and the buttons.
            Controls.Add(updateList);
            Controls.Add(buttonPanel);
            Controls.Add(messageLabel);
            AcceptButton = okButton;
            // Enter gives OK and Esc gives Cancel.
            CancelButton = cancelButton;
        }
    }
}
