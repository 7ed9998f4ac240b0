using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TELRAVIK.UpdateWizard.UpdateView.Properties;
using TELRAVIK.UpdateWizard.Common;
using NationalInstruments.AST;
using DevExpress.Skins;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    /// <summary>
    /// Dialog displaying Update Service about information
    /// </summary>
    internal class UpdateServiceAboutBox : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components;
        private Label versionLabel;
        private Label copyrightLabel;
        private Panel panel1;
        private PictureBox updateServiceLogo;
        private TableLayoutPanel tableLayoutPanel1;
        private Label mostRecentCheckLabel;
        private Label mostRecentInstallLabel;
        private Label mostRecentCheckText;
        private Label mostRecentInstallText;
        private Label versionTextLabel;
        private Panel topBorderPanel;

        public UpdateServiceAboutBox()
        {
            // This must run first, because every control field below stays null until
            // InitializeComponent creates it.
            InitializeComponent();

            this.Text = Resources.AboutTitle;
            topBorderPanel.BackColor = NIColors.NIBlue;
            versionTextLabel.Text = UpdateConstants.UpdateServiceVersionLong.ToString();
            copyrightLabel.Text = Resources.Copyright;

            Localizer.Localize(this);

            updateServiceLogo.Image = Resources.us_logo;            
        }

        public DateTime LastUpdateDate
        {
            set
            {
                SetDateControl(value, ref mostRecentCheckText);
            }
        }

        public DateTime LastInstallDate
        {
            set
            {
                SetDateControl(value, ref mostRecentInstallText);
            }
        }

        /// <summary>
        /// Only the label's Text changes, even though it is passed by ref. A date equal to
        /// DateTime.MinValue is skipped, so the label keeps the designer text "[DATE]".
        /// </summary>
        private void SetDateControl(DateTime date, ref System.Windows.Forms.Label label)
        {
            if (date != DateTime.MinValue)
            {
                // The "g" format gives the short date and short time of the current culture, for
                // example 3/5/2011 2:07 PM in en-US.
                label.Text = date.ToString("g");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UpdateServiceAboutBox));
            versionLabel = new Label();
            copyrightLabel = new Label();
            panel1 = new Panel();
            updateServiceLogo = new PictureBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            mostRecentCheckLabel = new Label();
            mostRecentInstallLabel = new Label();
            mostRecentCheckText = new Label();
            mostRecentInstallText = new Label();
            versionTextLabel = new Label();
            topBorderPanel = new Panel();
            ((ISupportInitialize)updateServiceLogo).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // versionLabel
            // 
            versionLabel.AutoSize = true;
            versionLabel.BackColor = Color.Transparent;
            versionLabel.Dock = DockStyle.Fill;
            versionLabel.ForeColor = Color.Black;
            versionLabel.Location = new Point(95, 120);
            versionLabel.Margin = new Padding(3, 5, 3, 0);
            versionLabel.Name = "versionLabel";
            versionLabel.Size = new Size(163, 21);
            versionLabel.TabIndex = 25;
            versionLabel.Text = "Version:";
            versionLabel.TextAlign = ContentAlignment.TopRight;
            // 
            // copyrightLabel
            // 
            copyrightLabel.AutoSize = true;
            copyrightLabel.BackColor = Color.Transparent;
            tableLayoutPanel1.SetColumnSpan(copyrightLabel, 4);
            copyrightLabel.Dock = DockStyle.Fill;
            copyrightLabel.ForeColor = Color.Black;
            copyrightLabel.Location = new Point(3, 146);
            copyrightLabel.Margin = new Padding(3, 5, 3, 5);
            copyrightLabel.Name = "copyrightLabel";
            copyrightLabel.Padding = new Padding(0, 5, 0, 5);
            copyrightLabel.Size = new Size(413, 23);
            copyrightLabel.TabIndex = 26;
            copyrightLabel.Text = "© 2010 Fabrikam Ltd. All rights reserved";
            copyrightLabel.TextAlign = ContentAlignment.TopCenter;
            // 
            // panel1
            // 
            panel1.AutoSize = true;
            panel1.BackgroundImage = Resources.top_background;
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new Size(419, 0);
            panel1.TabIndex = 27;
            // 
            // updateServiceLogo
            // 
            updateServiceLogo.BackgroundImageLayout = ImageLayout.None;
            tableLayoutPanel1.SetColumnSpan(updateServiceLogo, 4);
            updateServiceLogo.Dock = DockStyle.Fill;
            updateServiceLogo.Image = Resources.us_logo;
            updateServiceLogo.Location = new Point(0, 10);
            updateServiceLogo.Margin = new Padding(0);
            updateServiceLogo.Name = "updateServiceLogo";
            updateServiceLogo.Size = new Size(419, 49);
            updateServiceLogo.SizeMode = PictureBoxSizeMode.CenterImage;
            updateServiceLogo.TabIndex = 0;
            updateServiceLogo.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = Color.Transparent;
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            tableLayoutPanel1.Controls.Add(copyrightLabel, 0, 5);
            tableLayoutPanel1.Controls.Add(versionLabel, 1, 4);
            tableLayoutPanel1.Controls.Add(mostRecentCheckLabel, 1, 2);
            tableLayoutPanel1.Controls.Add(mostRecentInstallLabel, 1, 3);
            tableLayoutPanel1.Controls.Add(mostRecentCheckText, 2, 2);
            tableLayoutPanel1.Controls.Add(mostRecentInstallText, 2, 3);
            tableLayoutPanel1.Controls.Add(versionTextLabel, 2, 4);
            tableLayoutPanel1.Controls.Add(updateServiceLogo, 0, 1);
            tableLayoutPanel1.Controls.Add(topBorderPanel, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 6;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(419, 174);
            tableLayoutPanel1.TabIndex = 28;
            // 
            // mostRecentCheckLabel
            // 
            mostRecentCheckLabel.AutoSize = true;
            mostRecentCheckLabel.Dock = DockStyle.Fill;
            mostRecentCheckLabel.Location = new Point(95, 74);
            mostRecentCheckLabel.Margin = new Padding(3, 15, 3, 5);
            mostRecentCheckLabel.Name = "mostRecentCheckLabel";
            mostRecentCheckLabel.Size = new Size(163, 13);
            mostRecentCheckLabel.TabIndex = 27;
            mostRecentCheckLabel.Text = "Most Recent Check for Updates:";
            mostRecentCheckLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // mostRecentInstallLabel
            // 
            mostRecentInstallLabel.AutoSize = true;
            mostRecentInstallLabel.Dock = DockStyle.Fill;
            mostRecentInstallLabel.Location = new Point(95, 97);
            mostRecentInstallLabel.Margin = new Padding(3, 5, 3, 5);
            mostRecentInstallLabel.Name = "mostRecentInstallLabel";
            mostRecentInstallLabel.Size = new Size(163, 13);
            mostRecentInstallLabel.TabIndex = 28;
            mostRecentInstallLabel.Text = "Most Recent Update Install:";
            mostRecentInstallLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // mostRecentCheckText
            // 
            mostRecentCheckText.AutoSize = true;
            mostRecentCheckText.Dock = DockStyle.Fill;
            mostRecentCheckText.Location = new Point(264, 74);
            mostRecentCheckText.Margin = new Padding(3, 15, 3, 5);
            mostRecentCheckText.Name = "mostRecentCheckText";
            mostRecentCheckText.Size = new Size(59, 13);
            mostRecentCheckText.TabIndex = 29;
            mostRecentCheckText.Text = "[DATE]";
            mostRecentCheckText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mostRecentInstallText
            // 
            mostRecentInstallText.AutoSize = true;
            mostRecentInstallText.Dock = DockStyle.Fill;
            mostRecentInstallText.Location = new Point(264, 97);
            mostRecentInstallText.Margin = new Padding(3, 5, 3, 5);
            mostRecentInstallText.Name = "mostRecentInstallText";
            mostRecentInstallText.Size = new Size(59, 13);
            mostRecentInstallText.TabIndex = 30;
            mostRecentInstallText.Text = "[DATE]";
            mostRecentInstallText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // versionTextLabel
            // 
            versionTextLabel.AutoSize = true;
            versionTextLabel.Dock = DockStyle.Fill;
            versionTextLabel.Location = new Point(264, 120);
            versionTextLabel.Margin = new Padding(3, 5, 3, 0);
            versionTextLabel.Name = "versionTextLabel";
            versionTextLabel.Size = new Size(59, 21);
            versionTextLabel.TabIndex = 31;
            versionTextLabel.Text = "[VERSION]";
            // 
            // topBorderPanel
            // 
            topBorderPanel.BackColor = Color.LightSteelBlue;
            tableLayoutPanel1.SetColumnSpan(topBorderPanel, 4);
            topBorderPanel.Dock = DockStyle.Fill;
            topBorderPanel.Location = new Point(0, 0);
            topBorderPanel.Margin = new Padding(0);
            topBorderPanel.MaximumSize = new Size(0, 10);
            topBorderPanel.Name = "topBorderPanel";
            topBorderPanel.Size = new Size(419, 10);
            topBorderPanel.TabIndex = 32;
            // 
            // UpdateServiceAboutBox
            // 
            Appearance.BackColor = Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(419, 174);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(panel1);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UpdateServiceAboutBox";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About Update Service";
            ((ISupportInitialize)updateServiceLogo).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
