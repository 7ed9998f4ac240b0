/*
 * Shows the details of one selected update in a scrolling panel: title, description, more-info
 * link, an already-included warning, chained updates and notifications. DisplayUpdate stores the
 * update and RefreshData rebuilds the panel from it. When there is no update, the panel is hidden
 * so the fill-docked label behind it shows instead. The check box writes the update's Hidden flag
 * back, and the link opens the update's URL. Clicking a notification looks up its Notification in
 * a dictionary filled during refresh and opens it in a dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdatePresentation;
using TELRAVIK.UpdateWizard.UpdateView.Controls;
using TELRAVIK.UpdateWizard.UpdateView.Properties;
using StructureMap;

namespace TELRAVIK.UpdateWizard.UpdateView.ListOfUpdatesViews.GridControl
{
    public class UsXtraUpdateDescription : XtraUserControl
    {
        private IContainer components;
        private HyperlinkControl hyperlinkControl;
        private LabelControl descriptionLabelControl;
        private LabelControl titleLabelControl;
        private CheckEdit doNotShowCheckEdit;
        private GroupControl chainedUpdatesGroupControl;
        private GroupControl notificationsGroupControl;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private LabelControl alreadyIncludedLabelControl;
        private UsXtraScrollableControl usXtraScrollableControl;
        private LabelControl noUpdateSelectedLabelControl;
        /// <summary>
        /// Maps each notification control made by RefreshData back to the Notification it shows, so
        /// NotificationClicked can resolve the sender.
        /// </summary>
        private Dictionary<UsXtraNotificationControl, Notification> notifications;
        private DisplayUpdate update;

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
            noUpdateSelectedLabelControl = new LabelControl();
            usXtraScrollableControl = new UsXtraScrollableControl();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            doNotShowCheckEdit = new CheckEdit();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            notificationsGroupControl = new GroupControl();
            chainedUpdatesGroupControl = new GroupControl();
            hyperlinkControl = new HyperlinkControl();
            descriptionLabelControl = new LabelControl();
            alreadyIncludedLabelControl = new LabelControl();
            titleLabelControl = new LabelControl();
            usXtraScrollableControl.SuspendLayout();
            ((ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize)doNotShowCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)notificationsGroupControl).BeginInit();
            ((ISupportInitialize)chainedUpdatesGroupControl).BeginInit();
            SuspendLayout();
            // 
            // noUpdateSelectedLabelControl
            // 
            noUpdateSelectedLabelControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            noUpdateSelectedLabelControl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            noUpdateSelectedLabelControl.AutoSizeMode = LabelAutoSizeMode.None;
            noUpdateSelectedLabelControl.Dock = DockStyle.Fill;
            noUpdateSelectedLabelControl.Location = new Point(0, 0);
            noUpdateSelectedLabelControl.Name = "noUpdateSelectedLabelControl";
            noUpdateSelectedLabelControl.Size = new Size(341, 149);
            noUpdateSelectedLabelControl.TabIndex = 13;
            noUpdateSelectedLabelControl.Text = "noUpdateSelectedLabelControl";
            // 
            // usXtraScrollableControl
            // 
            usXtraScrollableControl.Controls.Add(layoutControl1);
            usXtraScrollableControl.Controls.Add(notificationsGroupControl);
            usXtraScrollableControl.Controls.Add(chainedUpdatesGroupControl);
            usXtraScrollableControl.Controls.Add(hyperlinkControl);
            usXtraScrollableControl.Controls.Add(descriptionLabelControl);
            usXtraScrollableControl.Controls.Add(alreadyIncludedLabelControl);
            usXtraScrollableControl.Controls.Add(titleLabelControl);
            usXtraScrollableControl.Dock = DockStyle.Fill;
            usXtraScrollableControl.Location = new Point(0, 0);
            usXtraScrollableControl.Name = "usXtraScrollableControl";
            usXtraScrollableControl.Padding = new System.Windows.Forms.Padding(5);
            usXtraScrollableControl.Size = new Size(341, 149);
            usXtraScrollableControl.TabIndex = 12;
            usXtraScrollableControl.Resize += new EventHandler(usXtraScrollableControl_Resize);
            // 
            // layoutControl1
            // 
            layoutControl1.AllowCustomizationMenu = false;
            layoutControl1.AutoScroll = false;
            layoutControl1.Controls.Add(doNotShowCheckEdit);
            layoutControl1.Dock = DockStyle.Top;
            layoutControl1.Location = new Point(5, 124);
            layoutControl1.MaximumSize = new Size(0, 20);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new Size(331, 20);
            layoutControl1.TabIndex = 11;
            layoutControl1.Text = "layoutControl1";
            // 
            // doNotShowCheckEdit
            // 
            doNotShowCheckEdit.AutoSizeInLayoutControl = true;
            doNotShowCheckEdit.Location = new Point(162, 0);
            doNotShowCheckEdit.Name = "doNotShowCheckEdit";
            doNotShowCheckEdit.Properties.Caption = "Do not show this update again";
            doNotShowCheckEdit.Size = new Size(169, 19);
            doNotShowCheckEdit.StyleController = layoutControl1;
            doNotShowCheckEdit.TabIndex = 10;
            doNotShowCheckEdit.CheckedChanged += new EventHandler(doNotShowCheckEdit_CheckedChanged);
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.AllowCustomizeChildren = false;
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, emptySpaceItem1 });
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Size = new Size(331, 20);
            layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Text = "layoutControlGroup1";
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = doNotShowCheckEdit;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new Point(162, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlItem1.Size = new Size(169, 20);
            layoutControlItem1.Text = "layoutControlItem1";
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextToControlDistance = 0;
            layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new Point(0, 0);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(162, 20);
            emptySpaceItem1.Text = "emptySpaceItem1";
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // notificationsGroupControl
            // 
            notificationsGroupControl.AutoSize = true;
            notificationsGroupControl.Dock = DockStyle.Top;
            notificationsGroupControl.Location = new Point(5, 120);
            notificationsGroupControl.Name = "notificationsGroupControl";
            notificationsGroupControl.ShowCaption = false;
            notificationsGroupControl.Size = new Size(331, 4);
            notificationsGroupControl.TabIndex = 10;
            notificationsGroupControl.Text = "Incompatibilities:";
            // 
            // chainedUpdatesGroupControl
            // 
            chainedUpdatesGroupControl.Appearance.BackColor = Color.AliceBlue;
            chainedUpdatesGroupControl.Appearance.Options.UseBackColor = true;
            chainedUpdatesGroupControl.AutoSize = true;
            chainedUpdatesGroupControl.Dock = DockStyle.Top;
            chainedUpdatesGroupControl.Location = new Point(5, 90);
            chainedUpdatesGroupControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            chainedUpdatesGroupControl.LookAndFeel.UseDefaultLookAndFeel = false;
            chainedUpdatesGroupControl.MinimumSize = new Size(0, 30);
            chainedUpdatesGroupControl.Name = "chainedUpdatesGroupControl";
            chainedUpdatesGroupControl.Size = new Size(331, 30);
            chainedUpdatesGroupControl.TabIndex = 9;
            chainedUpdatesGroupControl.Text = "Chained updates:";
            // 
            // hyperlinkControl
            // 
            hyperlinkControl.AutoSizeMode = LabelAutoSizeMode.Vertical;
            hyperlinkControl.Dock = DockStyle.Top;
            hyperlinkControl.Location = new Point(5, 67);
            hyperlinkControl.Name = "hyperlinkControl";
            hyperlinkControl.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            hyperlinkControl.Size = new Size(331, 23);
            hyperlinkControl.TabIndex = 7;
            hyperlinkControl.Text = "[MORE_INFO_URL]";
            hyperlinkControl.ClickHyperlink += new EventHandler(hyperlinkControl_ClickHyperlink);
            // 
            // descriptionLabelControl
            // 
            descriptionLabelControl.AutoSizeMode = LabelAutoSizeMode.Vertical;
            descriptionLabelControl.Dock = DockStyle.Top;
            descriptionLabelControl.Location = new Point(5, 44);
            descriptionLabelControl.Name = "descriptionLabelControl";
            descriptionLabelControl.Padding = new System.Windows.Forms.Padding(2, 5, 0, 5);
            descriptionLabelControl.Size = new Size(331, 23);
            descriptionLabelControl.TabIndex = 6;
            descriptionLabelControl.Text = "[UPDATE_DESCRIPTION]";
            // 
            // alreadyIncludedLabelControl
            // 
            alreadyIncludedLabelControl.Appearance.ForeColor = Color.Red;
            alreadyIncludedLabelControl.AutoSizeMode = LabelAutoSizeMode.Vertical;
            alreadyIncludedLabelControl.Dock = DockStyle.Top;
            alreadyIncludedLabelControl.Location = new Point(5, 21);
            alreadyIncludedLabelControl.Name = "alreadyIncludedLabelControl";
            alreadyIncludedLabelControl.Padding = new System.Windows.Forms.Padding(2, 5, 0, 5);
            alreadyIncludedLabelControl.Size = new Size(331, 23);
            alreadyIncludedLabelControl.TabIndex = 5;
            alreadyIncludedLabelControl.Text = "[ALREADY_INCLUDED]";
            // 
            // titleLabelControl
            // 
            titleLabelControl.Appearance.Font = new Font("Tahoma", 10f, FontStyle.Bold);
            titleLabelControl.AutoSizeMode = LabelAutoSizeMode.Vertical;
            titleLabelControl.Dock = DockStyle.Top;
            titleLabelControl.Location = new Point(5, 5);
            titleLabelControl.Name = "titleLabelControl";
            titleLabelControl.Size = new Size(331, 16);
            titleLabelControl.TabIndex = 4;
            titleLabelControl.Text = "[UPDATE_TITLE]";
            // 
            // UsXtraUpdateDescription
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(usXtraScrollableControl);
            Controls.Add(noUpdateSelectedLabelControl);
            LookAndFeel.SkinName = "Blue";
            LookAndFeel.UseDefaultLookAndFeel = false;
            Name = "UsXtraUpdateDescription";
            Size = new Size(341, 149);
            usXtraScrollableControl.ResumeLayout(false);
            usXtraScrollableControl.PerformLayout();
            ((ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)doNotShowCheckEdit.Properties).EndInit();
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)notificationsGroupControl).EndInit();
            ((ISupportInitialize)chainedUpdatesGroupControl).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Localization runs after InitializeComponent so the controls exist; the check box text is
        /// assigned last from resources.
        /// </summary>
        public UsXtraUpdateDescription()
        {
            InitializeComponent();
            notifications = new Dictionary<UsXtraNotificationControl, Notification>();
            Localizer.Localize(this);
            doNotShowCheckEdit.Text = Resources.HideUpdateText;
        }

        public void DisplayUpdate(DisplayUpdate update)
        {
            this.update = update;
            RefreshData();
        }

        public void RefreshData()
        {
            // With no update, hiding the scroll panel exposes noUpdateSelectedLabelControl, which
            // fills the same area beneath it.
            if (update != null)
            {
                // Layout stays suspended while texts and child controls change, and resumes once
                // the whole panel is rebuilt.
                usXtraScrollableControl.SuspendLayout();
                titleLabelControl.Text = update.UpdateBase.GetDisplayName();
                descriptionLabelControl.Text = ResourceUtils.GetUpdateDisplayDescription(update.UpdateBase);
                hyperlinkControl.Text = update.UpdateBase.GetUrl();
                alreadyIncludedLabelControl.Visible = update.UpdateBase.AlreadyIncluded;
                // CanHide decides whether the check box row is shown at all. Loading Checked from
                // Hidden may raise CheckedChanged, which writes the same value back.
                layoutControl1.Visible = update.CanHide;
                doNotShowCheckEdit.Checked = update.UpdateBase.Hidden;
                notifications.Clear();

                if (update.UpdateBase.ChainedUpdates.Count > 0)
                {
                    // Disposing a control removes it from its parent's Controls, so taking index 0
                    // repeatedly empties the group.
                    while (chainedUpdatesGroupControl.Controls.Count > 0)
                        chainedUpdatesGroupControl.Controls[0].Dispose();
                    // Top-docked controls added later sit higher, so chained updates A then B are
                    // shown as B above A.
                    foreach (UpdateBase ub in update.UpdateBase.ChainedUpdates)
                    {
                        LabelControl l = new LabelControl();
                        l.Text = ub.GetDisplayName();
                        l.Dock = DockStyle.Top;
                        l.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
                        l.Padding = new System.Windows.Forms.Padding(10, 2, 0, 2);
                        chainedUpdatesGroupControl.Controls.Add(l);
                    }
                    chainedUpdatesGroupControl.Visible = true;
                }
                else
                {
                    chainedUpdatesGroupControl.Visible = false;
                }

                if (update.UpdateBase.Notifications.Count > 0)
                {
                    while (notificationsGroupControl.Controls.Count > 0)
                        notificationsGroupControl.Controls[0].Dispose();
                    // Bottom-docked controls added later sit lower, so notifications A then B are
                    // shown as A above B.
                    foreach (Notification n in update.UpdateBase.Notifications)
                    {
                        UsXtraNotificationControl uc = new UsXtraNotificationControl();
                        uc.SetNotificationToDisplay(n);
                        uc.Dock = DockStyle.Bottom;
                        uc.OnButtonClick += new UserNotificationClick(NotificationClicked);
                        notificationsGroupControl.Controls.Add(uc);
                        notifications[uc] = n;
                    }
                    notificationsGroupControl.Visible = true;
                }
                else
                {
                    notificationsGroupControl.Visible = false;
                }

                usXtraScrollableControl.ResumeLayout();
                // The notifications group gets an explicit layout pass after resuming; the resize
                // handler repeats this pass.
                notificationsGroupControl.PerformLayout();
                usXtraScrollableControl.Visible = true;
            }
            else
            {
                usXtraScrollableControl.Visible = false;
            }
        }

        private void NotificationClicked(object sender)
        {
            // Senders not in the dictionary are ignored, such as controls left over from an
            // earlier refresh that rebuilt no notifications.
            if (notifications.ContainsKey((UsXtraNotificationControl)sender))
            {
                Notification notification = notifications[(UsXtraNotificationControl)sender];
                // The dialog receives the parent form's title and is disposed once its modal loop
                // returns.
                using (NotificationDescriptionDialog dialog = new NotificationDescriptionDialog(notification, ParentForm.Text))
                    dialog.ShowDialog();
            }
        }

        private void doNotShowCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // The change takes effect on the update object immediately, with no separate save step
            // here.
            update.UpdateBase.Hidden = doNotShowCheckEdit.Checked;
        }

        private void hyperlinkControl_ClickHyperlink(object sender, EventArgs e)
        {
            // The launcher is resolved from the StructureMap container on every click, not cached.
            IUrlLauncher launcher = ObjectFactory.GetInstance<IUrlLauncher>();
            launcher.LaunchUrl(update.UpdateBase.GetUrl());
        }

        private void usXtraScrollableControl_Resize(object sender, EventArgs e)
        {
            notificationsGroupControl.PerformLayout();
        }
    }
}
