using System;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using TELRAVIK.UpdateWizard.UpdatePresentation;
using StructureMap;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateView.Properties;
using NationalInstruments.AST;

namespace TELRAVIK.UpdateWizard.UpdateView.Controls
{
    public class UsXtraNotificationControl : XtraUserControl, IUserNotificationView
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            panelControl2 = new PanelControl();
            actionButton = new SimpleButton();
            titleLabelControl = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(panelControl2)).BeginInit();
            panelControl2.SuspendLayout();
            SuspendLayout();
            // 
            // panelControl2
            // 
            panelControl2.Appearance.BackColor = System.Drawing.Color.Transparent;
            panelControl2.Appearance.Options.UseBackColor = true;
            panelControl2.AutoSize = true;
            panelControl2.BorderStyle = BorderStyles.NoBorder;
            panelControl2.Controls.Add(actionButton);
            panelControl2.Dock = System.Windows.Forms.DockStyle.Right;
            panelControl2.Location = new System.Drawing.Point(266, 0);
            panelControl2.Name = "panelControl2";
            panelControl2.Padding = new Padding(4);
            panelControl2.Size = new System.Drawing.Size(98, 30);
            panelControl2.TabIndex = 1;
            // 
            // actionButton
            // 
            actionButton.Dock = System.Windows.Forms.DockStyle.Right;
            actionButton.Location = new System.Drawing.Point(4, 4);
            actionButton.Name = "actionButton";
            actionButton.Size = new System.Drawing.Size(90, 22);
            actionButton.TabIndex = 0;
            actionButton.Text = "Details";
            actionButton.Click += new System.EventHandler(actionButton_Click);
            // 
            // titleLabelControl
            // 
            titleLabelControl.AllowHtmlString = true;
            titleLabelControl.Appearance.Image = Resources.WarningIcon;
            titleLabelControl.AutoSizeMode = LabelAutoSizeMode.Vertical;
            titleLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
            titleLabelControl.ImageAlignToText = ImageAlignToText.LeftCenter;
            titleLabelControl.Location = new System.Drawing.Point(0, 0);
            titleLabelControl.Name = "titleLabelControl";
            titleLabelControl.Padding = new Padding(4, 4, 0, 4);
            titleLabelControl.Size = new System.Drawing.Size(266, 28);
            titleLabelControl.TabIndex = 2;
            titleLabelControl.Text = "<b>Warning: </b> This is a sample notifications.";
            // 
            // UsXtraNotificationControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(titleLabelControl);
            Controls.Add(panelControl2);
            MinimumSize = new System.Drawing.Size(0, 30);
            Name = "UsXtraNotificationControl";
            Size = new System.Drawing.Size(364, 30);
            ((System.ComponentModel.ISupportInitialize)(panelControl2)).EndInit();
            panelControl2.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private UserNotificationClick raiseClickDelegate;
        private PanelControl panelControl2;
        private SimpleButton actionButton;
        private LabelControl titleLabelControl;

        public UserNotificationClick OnButtonClick
        {
            get { return raiseClickDelegate; }
            set { raiseClickDelegate = value; }
        }


        public UsXtraNotificationControl()
        {            
            InitializeComponent();
        }

        private void actionButton_Click(object sender, EventArgs e)
        {
            if (raiseClickDelegate != null)
                raiseClickDelegate(this);
        }

        #region IUserNotificationView Members

        public void SetNotificationToDisplay(UserNotificationType type)
        {
            var accessMode = ObjectFactory.GetInstance<IUpdateServiceAccessMode>();
            BorderStyle = BorderStyle.FixedSingle;
            switch (type)
            {
                case UserNotificationType.SelfUpdateRequired:
                    if (accessMode.GetAccessMode() == AccessMode.View || accessMode.GetAccessMode() == AccessMode.SelfUpdate)
                    {
                        actionButton.Visible = false;
                        titleLabelControl.Text = Resources.UserNotification_SelfUpdateRequired_InfoOnly;                        
                    }
                    else
                    {
                        actionButton.Visible = true;
                        actionButton.Text = Resources.UserNotification_Button_Update;
                        ResourceUtils.SetShieldIcon(ref actionButton);
                        titleLabelControl.Text = Resources.UserNotification_SelfUpdateRequired;
                    }
                    
                    titleLabelControl.Appearance.Image = Resources.CriticalIcon;
                    BackColor = System.Drawing.Color.MistyRose;
                    break;
                case UserNotificationType.SelfUpdateOptional:
                    if (accessMode.GetAccessMode() == AccessMode.View || accessMode.GetAccessMode() == AccessMode.SelfUpdate)
                    {
                        actionButton.Visible = false;
                        titleLabelControl.Text = Resources.UserNotification_SelfUpdateOptional_InfoOnly;
                    }
                    else
                    {
                        actionButton.Visible = true;
                        actionButton.Text = Resources.UserNotification_Button_Update;
                        ResourceUtils.SetShieldIcon(ref actionButton);
                        titleLabelControl.Text = Resources.UserNotification_SelfUpdateOptional;
                    }
                    titleLabelControl.Appearance.Image = Resources.WarningIcon;
                    BackColor = System.Drawing.Color.AliceBlue;
                    break;
                case UserNotificationType.NetworkError:
                    titleLabelControl.Text = Resources.UserNotification_NetworkError;
                    actionButton.Visible = true;
                    actionButton.Text = Resources.UserNotification_Button_TryAgain;
                    actionButton.Image = null;
                    BackColor = NationalInstruments.AST.NIColors.Beer30_10;
                    titleLabelControl.Appearance.Image = Resources.WarningIcon;
                    break;
                default:
                    break;
            }
        }

        public void SetNotificationToDisplay(Notification notification)
        {
            titleLabelControl.Text = ResourceUtils.GetNotificationTitle(notification);

            actionButton.Text = Resources.UserNotification_Button_Details;
            actionButton.Visible = (notification.Description != string.Empty);
            switch (notification.Severity)
            {
                case NotificationSeverity.Alert: //fall through
                case NotificationSeverity.Announcement: //fall through
                case NotificationSeverity.Attention:
                    titleLabelControl.Appearance.Image = Resources.AlertIcon;
                    break;
                case NotificationSeverity.Blocking:
                    titleLabelControl.Appearance.Image = Resources.CriticalIcon;
                    break;
                case NotificationSeverity.Installation: //fall through
                case NotificationSeverity.Maintenance:
                    titleLabelControl.Appearance.Image = Resources.Urgent;
                    break;
                case NotificationSeverity.Subscriptions:
                    titleLabelControl.Appearance.Image = Resources.LockIcon;
                    actionButton.Visible = true;
                    break;
                case NotificationSeverity.Information:
                    titleLabelControl.Appearance.Image = Resources.WarningIcon;
                    break;
                 default:
                    titleLabelControl.Appearance.Image = null;   
                    break;
            }
        }
        #endregion
    }
}
