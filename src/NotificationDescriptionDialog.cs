/*
 * Builds the whole notification dialog in the constructor and keeps no state afterwards. The title
 * label sits at the top and the read-only description fills the middle. The link sits above a
 * bottom panel holding a single OK button, and it is hidden when the notification has no URL. The
 * URL launcher is looked up from the StructureMap container only when the link is clicked.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    /// <summary>
    /// Shows a notification's generated title, its description and its more-info link.
    /// </summary>
    public class NotificationDescriptionDialog : XtraForm
    {
        /// <summary>
        /// The notification is dereferenced directly for its description and URL, so it must not be
        /// null.
        /// </summary>
        public NotificationDescriptionDialog(Notification notification, string caption)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(440, 260);
            Padding = new Padding(10);

            LabelControl titleLabel = new LabelControl();
            titleLabel.Name = "titleLabel";
            // The label interprets markup in the generated title instead of showing it as literal
            // text.
            titleLabel.AllowHtmlString = true;
            // The label keeps its docked width and grows in height to fit the wrapped title.
            titleLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
            titleLabel.Dock = DockStyle.Top;
            titleLabel.Padding = new Padding(0, 0, 0, 8);
            titleLabel.Text = ResourceUtils.GetNotificationTitle(notification);

            TextBox descriptionBox = new TextBox();
            descriptionBox.Name = "descriptionBox";
            descriptionBox.Multiline = true;
            descriptionBox.ReadOnly = true;
            descriptionBox.ScrollBars = ScrollBars.Vertical;
            descriptionBox.TabStop = false;
            descriptionBox.Dock = DockStyle.Fill;
            descriptionBox.Text = notification.Description;

            LinkLabel urlLink = new LinkLabel();
            urlLink.Name = "urlLink";
            urlLink.Dock = DockStyle.Bottom;
            urlLink.Text = notification.Url;
            // A null or empty URL hides the link, and the description then extends down to the
            // button panel.
            urlLink.Visible = !string.IsNullOrEmpty(notification.Url);
            // The launcher is resolved on every click through the captured notification, so no
            // launcher is needed while the dialog is only being built.
            urlLink.LinkClicked += (sender, e) => ObjectFactory.GetInstance<IUrlLauncher>().LaunchUrl(notification.Url);

            Button okButton = new Button();
            okButton.Name = "okButton";
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Dock = DockStyle.Right;
            Panel buttonPanel = new Panel();
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Height = 30;
            buttonPanel.Padding = new Padding(0, 6, 0, 0);
            buttonPanel.Controls.Add(okButton);

            // Docking is laid out from the last added control to the first. Adding the Fill box
            // first lets the title take the top, the panel the bottom and the link the space above
            // the panel before the box fills what is left.
            Controls.Add(descriptionBox);
            Controls.Add(urlLink);
            Controls.Add(buttonPanel);
            Controls.Add(titleLabel);
            AcceptButton = okButton;
            // Enter and Esc both press OK, so closing with Esc also returns DialogResult.OK.
            CancelButton = okButton;
        }
    }
}
