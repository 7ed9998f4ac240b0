using System.Windows.Forms;
using DevExpress.XtraEditors;
using TELRAVIK.UpdateWizard.UpdateView.Properties;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    public partial class ConfirmExitDialog : XtraForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            noButton = new SimpleButton();
            yesButton = new SimpleButton();
            message = new TextBox();
            SuspendLayout();
            // 
            // noButton
            // 
            noButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            noButton.DialogResult = DialogResult.No;
            noButton.Location = new System.Drawing.Point(353, 87);
            noButton.Name = "noButton";
            noButton.Size = new System.Drawing.Size(75, 23);
            noButton.TabIndex = 4;
            noButton.Text = "NoButton";
            // 
            // yesButton
            // 
            yesButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            yesButton.DialogResult = DialogResult.Yes;
            yesButton.Location = new System.Drawing.Point(272, 87);
            yesButton.Name = "yesButton";
            yesButton.Size = new System.Drawing.Size(75, 23);
            yesButton.TabIndex = 3;
            yesButton.Text = "YesButton";
            // 
            // message
            // 
            message.Anchor =
                ((AnchorStyles)
                 ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)));
            message.BackColor = System.Drawing.SystemColors.Window;
            message.BorderStyle = BorderStyle.None;
            message.Cursor = System.Windows.Forms.Cursors.Default;
            message.Location = new System.Drawing.Point(13, 13);
            message.Multiline = true;
            message.Name = "message";
            message.ReadOnly = true;
            message.Size = new System.Drawing.Size(415, 68);
            message.TabIndex = 5;
            message.TabStop = false;
            message.Text = "message";
            // 
            // ConfirmExitDialog
            // 
            AcceptButton = yesButton;
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = noButton;
            ClientSize = new System.Drawing.Size(444, 122);
            ControlBox = false;
            Controls.Add(message);
            Controls.Add(noButton);
            Controls.Add(yesButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(250, 150);
            Name = "ConfirmExitDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "ConfirmExitDialog";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private SimpleButton noButton;
        private SimpleButton yesButton;
        private TextBox message;
    }
}
