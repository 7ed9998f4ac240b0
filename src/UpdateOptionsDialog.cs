/*
 * A preferences dialog lets the user turn scheduled update checking on or off, pick a day and an
 * hour, and choose which kinds of updates to look for. The constructor fills the three drop-downs
 * with labelled numeric items and preselects today's day and the current hour. On Load,
 * LoadInformation replaces those choices with the timing of the existing scheduled task, or with
 * the stored options when no task is found. Every change to the checkbox or a drop-down marks the
 * form as modified and enables OK. OK writes the choices into the shared options object and asks a
 * background checker to reschedule. Cancelling with unsaved changes asks the user to confirm.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateView.Properties;
using StructureMap;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    /// <summary>
    /// Provides the graphical user interface for viewing and configuring Update Service options.
    /// These options include scheduled checking automation options.
    /// </summary>
    public class UpdateOptionsDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Comes from the caller. LoadInformation reads it when no scheduled task exists and for
        /// the update selection, and okButton_Click writes every choice back into it.
        /// </summary>
        private readonly IUpdateOptions options;
        /// <summary>
        /// Set by ValueModified and cleared at the end of LoadInformation. OnClosing reads it to
        /// decide whether a cancel needs confirmation.
        /// </summary>
        private bool valueModified;
        private IContainer components;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private GroupBox generalGroup;
        private ComboBox updateActionsDropDown;
        private Label optionsCriticalUpdatesLabel;
        private ComboBox hourDropDown;
        private ComboBox dayDropDown;
        private Label optionsAtLabel;
        private Label optionsCheckForUpdatesLabel;
        private CheckBox optionsEnableScheduledChecking;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel3;
        private Label optionsUserMessageLabel;

        /// <summary>
        /// Create a new instance of the UpdateOptionsDialog class.
        /// </summary>
        /// <param name="options">Options related to background checks.</param>
        public UpdateOptionsDialog(IUpdateOptions options)
        {
            this.options = options;
            
            InitializeComponent();

            dayDropDown.Items.Add(         new DropDownItem(Resources.DayDropDownEveryDay,     (int)OptionsScheduleDays.EveryDay));
            dayDropDown.Items.Add(         new DropDownItem(Resources.DayDropDownSunday,       (int)OptionsScheduleDays.Sunday));
            dayDropDown.Items.Add(         new DropDownItem(Resources.DayDropDownMonday,       (int)OptionsScheduleDays.Monday));
            dayDropDown.Items.Add(         new DropDownItem(Resources.DayDropDownTuesday,      (int)OptionsScheduleDays.Tuesday));
            dayDropDown.Items.Add(         new DropDownItem(Resources.DayDropDownWednesday,    (int)OptionsScheduleDays.Wednesday));
            dayDropDown.Items.Add(         new DropDownItem(Resources.DayDropDownThursday,     (int)OptionsScheduleDays.Thursday));
            dayDropDown.Items.Add(         new DropDownItem(Resources.DayDropDownFriday,       (int)OptionsScheduleDays.Friday));
            dayDropDown.Items.Add(         new DropDownItem(Resources.DayDropDownSaturday,     (int)OptionsScheduleDays.Saturday));
            
            // The first item has number 0, the value DateTime.Hour gives at midnight, so hours 0
            // to 23 each have exactly one item.
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown24,           0));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown1,            1));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown2,            2));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown3,            3));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown4,            4));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown5,            5));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown6,            6));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown7,            7));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown8,            8));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown9,            9));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown10,           10));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown11,           11));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown12,           12));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown13,           13));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown14,           14));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown15,           15));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown16,           16));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown17,           17));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown18,           18));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown19,           19));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown20,           20));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown21,           21));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown22,           22));
            hourDropDown.Items.Add(        new DropDownItem(Resources.HourDropDown23,           23));

            updateActionsDropDown.Items.Add( new DropDownItem(Resources.UpdateActionsDropDown_All,      (int)OptionsUpdateSelection.AllUpdates));
            updateActionsDropDown.Items.Add( new DropDownItem(Resources.UpdateActionsDropDown_Critical, (int)OptionsUpdateSelection.CriticalUpdates));

            // The handlers are already wired by InitializeComponent, so these selections raise
            // SelectedIndexChanged and call ValueModified. LoadInformation later clears that
            // state.
            SetDropDownItem(dayDropDown, (int)DateTime.Now.DayOfWeek);
            SetDropDownItem(hourDropDown, DateTime.Now.Hour);
            SetDropDownItem(updateActionsDropDown, (int)OptionsUpdateSelection.CriticalUpdates);
            
            Localizer.Localize(this);
        }

        /// <summary>
        /// Only the three drop-downs are toggled. The checkbox stays usable, so the user can enable
        /// scheduling again.
        /// </summary>
        private void ChangeScheduleGroupBoxStatus(bool enabled)
        {
            dayDropDown.Enabled = enabled;
            hourDropDown.Enabled = enabled;
            updateActionsDropDown.Enabled = enabled;
        }


        private void UpdateOptionsDialog_Load(object sender, EventArgs e)
        {
            LoadInformation();
        }

        private void LoadInformation()
        {
            // Retrieve the scheduled information
            SchedulableTask scheduleInfo = null;
            // The scheduler comes from the container and is disposed as soon as the single lookup
            // finishes.
            using (ITaskScheduler scheduler = ObjectFactory.GetInstance<ITaskScheduler>())
            {
                scheduleInfo = scheduler.GetScheduledTaskInfo(UpdateConstants.ScheduledTaskName);
            }
            // With no scheduled task, the stored options supply the day and hour.
            if (scheduleInfo == null)
            {
                SetDropDownItem(dayDropDown, (int)options.ScheduleDay);
                SetDropDownItem(hourDropDown, options.ScheduleHour);
            }
            else
            {
                // A task with no next run date is treated as running now, so the hour (and the
                // day, for weekly tasks) falls back to the current time.
                if (!scheduleInfo.NextExecutionDate.HasValue)
                {
                    scheduleInfo.NextExecutionDate = DateTime.Now;
                }

                switch (scheduleInfo.Frequency)
                {
                    case ScheduledExecutionFrequency.OnDaily:
                    // Any frequency other than weekly, including unknown ones, is shown as every
                    // day.
                    default:
                        SetDropDownItem(dayDropDown, (int)OptionsScheduleDays.EveryDay);
                        break;
                    case ScheduledExecutionFrequency.OnWeekly:
                        SetDropDownItem(dayDropDown, (int)scheduleInfo.NextExecutionDate.Value.DayOfWeek);
                        break;

                }
                
                SetDropDownItem(hourDropDown, scheduleInfo.NextExecutionDate.Value.Hour);
            }
            // The update selection always comes from the options, because the scheduled task
            // carries no such value.
            SetDropDownItem(updateActionsDropDown, (int)options.UpdateSelection);

            // The box is checked exactly when a task exists. Changing Checked fires CheckedChanged
            // and therefore ValueModified, which is why the two resets below must come after it.
            optionsEnableScheduledChecking.Checked = !(scheduleInfo == null);
            ChangeScheduleGroupBoxStatus(optionsEnableScheduledChecking.Checked);
            // The dialog opens showing no pending changes, even though filling the controls raised
            // change events.
            okButton.Enabled = false;
            valueModified = false;
        }
        

        /// <summary>
        /// Enable the Save Changes button and note that a setting has been changed.
        /// </summary>
        private void ValueModified()
        {
            okButton.Enabled = true;
            valueModified = true;
        }

        /// <summary>
        /// Searches the items in order and selects the first one whose Number matches. If none
        /// matches, the current selection is left as it was. Every item is cast to DropDownItem.
        /// </summary>
        private static void SetDropDownItem(ComboBox comboBox, int itemNumber)
        {
            foreach (DropDownItem item in comboBox.Items)
            {
                if (item.Number == itemNumber)
                {
                    comboBox.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// If the dialog is cancelled by the user, allow the user to escape the dialog without saving any values.
        /// Also allow the dialog to close if the save is succesful.
        /// </summary>
        /// <param name="e">CancelEventArgs e</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Any other result, such as the OK that okButton_Click sets after a successful
            // reschedule, closes the dialog without a prompt.
            if (DialogResult == DialogResult.Cancel)
            {
                // Don't Close the dialog.
                e.Cancel = true;
                // Nothing was changed, so the cancel closes the dialog straight away.
                if (!valueModified)
                {
                    e.Cancel = false;
                    base.OnClosing(e);
                }
                else
                {
                    // If the user answers No, e.Cancel stays true, base.OnClosing is not called
                    // and the form stays open.
                    if (MessageBox.Show(Resources.PreferencesChangeDetectedMessage, Resources.UpdateServiceDialogTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        e.Cancel = false;
                        base.OnClosing(e);
                    }
                }
            }
            else
            {
                base.OnClosing(e);
            }
        }

        /// <summary>
        /// Every SelectedItem is cast without a null check, so this relies on each drop-down
        /// holding a selection.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            options.ScheduledChecking = optionsEnableScheduledChecking.Checked;
            options.ScheduleDay = (OptionsScheduleDays) ((DropDownItem) dayDropDown.SelectedItem).Number;
            options.ScheduleHour = ((DropDownItem) hourDropDown.SelectedItem).Number;
            options.UpdateSelection = (OptionsUpdateSelection) ((DropDownItem)updateActionsDropDown.SelectedItem).Number;

            // The options are already written at this point. If the checker returns false, the
            // options keep the new values, DialogResult stays unset and the dialog stays open.
            IBackgroundChecker checker = ObjectFactory.GetInstance<IBackgroundChecker>();
            // The dialog closes with OK only when the checker reports success. The update selection
            // is not passed to the checker.
            if (checker.ScheduleBackgroundChecking(options.ScheduledChecking, options.ScheduleDay, options.ScheduleHour))
            {
                // okButton has no DialogResult of its own, so this assignment is the only thing
                // that closes the dialog on OK.
                DialogResult = DialogResult.OK;
            }
        }
        
        /// <summary>
        /// Toggling the checkbox counts as a change and also enables or disables the schedule
        /// drop-downs to match.
        /// </summary>
        private void enableScheduledChecking_CheckedChanged(object sender, EventArgs e)
        {
            ValueModified();
            ChangeScheduleGroupBoxStatus(optionsEnableScheduledChecking.Checked);
        }

        private void dayDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValueModified();
        }

        private void hourDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValueModified();
        }

        private void updateActionsDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValueModified();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. Base disposal then handles the child
            // controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The cancel button carries DialogResult.Cancel and is the form's CancelButton, so both it
        /// and Esc reach the Cancel branch of OnClosing. Change handlers and Load are wired here,
        /// before the constructor fills the drop-downs.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UpdateOptionsDialog));
            okButton = new DevExpress.XtraEditors.SimpleButton();
            cancelButton = new DevExpress.XtraEditors.SimpleButton();
            generalGroup = new GroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            optionsCriticalUpdatesLabel = new Label();
            updateActionsDropDown = new ComboBox();
            optionsCheckForUpdatesLabel = new Label();
            dayDropDown = new ComboBox();
            optionsAtLabel = new Label();
            hourDropDown = new ComboBox();
            optionsEnableScheduledChecking = new CheckBox();
            tableLayoutPanel3 = new TableLayoutPanel();
            optionsUserMessageLabel = new Label();
            generalGroup.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // okButton
            // 
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.Location = new System.Drawing.Point(326, 157);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 1;
            okButton.Text = "OK";
            okButton.Click += new EventHandler(okButton_Click);
            // 
            // cancelButton
            // 
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(407, 157);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 2;
            cancelButton.Text = "Cancel";
            // 
            // generalGroup
            // 
            generalGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            generalGroup.Controls.Add(tableLayoutPanel1);
            generalGroup.Controls.Add(optionsEnableScheduledChecking);
            generalGroup.Location = new System.Drawing.Point(3, 26);
            generalGroup.Name = "generalGroup";
            generalGroup.Padding = new Padding(5);
            generalGroup.Size = new System.Drawing.Size(464, 82);
            generalGroup.TabIndex = 3;
            generalGroup.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 115F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(optionsCriticalUpdatesLabel, 0, 2);
            tableLayoutPanel1.Controls.Add(updateActionsDropDown, 1, 2);
            tableLayoutPanel1.Controls.Add(optionsCheckForUpdatesLabel, 0, 0);
            tableLayoutPanel1.Controls.Add(dayDropDown, 1, 0);
            tableLayoutPanel1.Controls.Add(optionsAtLabel, 2, 0);
            tableLayoutPanel1.Controls.Add(hourDropDown, 3, 0);
            tableLayoutPanel1.Dock = DockStyle.Top;
            tableLayoutPanel1.Location = new System.Drawing.Point(5, 19);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(454, 55);
            tableLayoutPanel1.TabIndex = 4;
            // 
            // optionsCriticalUpdatesLabel
            // 
            optionsCriticalUpdatesLabel.AutoSize = true;
            optionsCriticalUpdatesLabel.Dock = DockStyle.Fill;
            optionsCriticalUpdatesLabel.ForeColor = System.Drawing.Color.Black;
            optionsCriticalUpdatesLabel.Location = new System.Drawing.Point(3, 27);
            optionsCriticalUpdatesLabel.Name = "optionsCriticalUpdatesLabel";
            optionsCriticalUpdatesLabel.Size = new System.Drawing.Size(129, 27);
            optionsCriticalUpdatesLabel.TabIndex = 3;
            optionsCriticalUpdatesLabel.Text = "Types of updates to find:";
            optionsCriticalUpdatesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // updateActionsDropDown
            // 
            tableLayoutPanel1.SetColumnSpan(updateActionsDropDown, 4);
            updateActionsDropDown.DropDownStyle = ComboBoxStyle.DropDownList;
            updateActionsDropDown.FormattingEnabled = true;
            updateActionsDropDown.Location = new System.Drawing.Point(138, 30);
            updateActionsDropDown.Name = "updateActionsDropDown";
            updateActionsDropDown.Size = new System.Drawing.Size(306, 21);
            updateActionsDropDown.TabIndex = 3;
            updateActionsDropDown.SelectedIndexChanged += new EventHandler(updateActionsDropDown_SelectedIndexChanged);
            // 
            // optionsCheckForUpdatesLabel
            // 
            optionsCheckForUpdatesLabel.AutoSize = true;
            optionsCheckForUpdatesLabel.Dock = DockStyle.Fill;
            optionsCheckForUpdatesLabel.ForeColor = System.Drawing.Color.Black;
            optionsCheckForUpdatesLabel.Location = new System.Drawing.Point(3, 0);
            optionsCheckForUpdatesLabel.Name = "optionsCheckForUpdatesLabel";
            optionsCheckForUpdatesLabel.Size = new System.Drawing.Size(129, 27);
            optionsCheckForUpdatesLabel.TabIndex = 1;
            optionsCheckForUpdatesLabel.Text = "Check for updates:";
            optionsCheckForUpdatesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dayDropDown
            // 
            dayDropDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dayDropDown.DropDownStyle = ComboBoxStyle.DropDownList;
            dayDropDown.FormattingEnabled = true;
            dayDropDown.Location = new System.Drawing.Point(138, 3);
            dayDropDown.Name = "dayDropDown";
            dayDropDown.Size = new System.Drawing.Size(117, 21);
            dayDropDown.TabIndex = 1;
            dayDropDown.SelectedIndexChanged += new EventHandler(dayDropDown_SelectedIndexChanged);
            // 
            // optionsAtLabel
            // 
            optionsAtLabel.AutoSize = true;
            optionsAtLabel.Dock = DockStyle.Fill;
            optionsAtLabel.ForeColor = System.Drawing.Color.Black;
            optionsAtLabel.Location = new System.Drawing.Point(261, 0);
            optionsAtLabel.Name = "optionsAtLabel";
            optionsAtLabel.Size = new System.Drawing.Size(17, 27);
            optionsAtLabel.TabIndex = 1;
            optionsAtLabel.Text = "at";
            optionsAtLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // hourDropDown
            // 
            hourDropDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            hourDropDown.DropDownStyle = ComboBoxStyle.DropDownList;
            hourDropDown.FormattingEnabled = true;
            hourDropDown.Location = new System.Drawing.Point(284, 3);
            hourDropDown.Name = "hourDropDown";
            hourDropDown.Size = new System.Drawing.Size(109, 21);
            hourDropDown.TabIndex = 2;
            hourDropDown.SelectedIndexChanged += new EventHandler(hourDropDown_SelectedIndexChanged);
            // 
            // optionsEnableScheduledChecking
            // 
            optionsEnableScheduledChecking.AutoSize = true;
            optionsEnableScheduledChecking.BackColor = System.Drawing.SystemColors.ControlLightLight;
            optionsEnableScheduledChecking.ForeColor = System.Drawing.Color.Black;
            optionsEnableScheduledChecking.Location = new System.Drawing.Point(11, -1);
            optionsEnableScheduledChecking.Name = "optionsEnableScheduledChecking";
            optionsEnableScheduledChecking.Size = new System.Drawing.Size(142, 17);
            optionsEnableScheduledChecking.TabIndex = 0;
            optionsEnableScheduledChecking.Text = "Enable periodic checking";
            optionsEnableScheduledChecking.UseVisualStyleBackColor = false;
            optionsEnableScheduledChecking.CheckedChanged += new EventHandler(enableScheduledChecking_CheckedChanged);
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel3.ColumnCount = 1;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.Controls.Add(optionsUserMessageLabel, 0, 0);
            tableLayoutPanel3.Controls.Add(generalGroup, 0, 2);
            tableLayoutPanel3.Location = new System.Drawing.Point(12, 12);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 4;
            tableLayoutPanel3.RowStyles.Add(new RowStyle());
            tableLayoutPanel3.RowStyles.Add(new RowStyle());
            tableLayoutPanel3.RowStyles.Add(new RowStyle());
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.Size = new System.Drawing.Size(470, 139);
            tableLayoutPanel3.TabIndex = 7;
            // 
            // optionsUserMessageLabel
            // 
            optionsUserMessageLabel.AutoSize = true;
            optionsUserMessageLabel.Location = new System.Drawing.Point(3, 0);
            optionsUserMessageLabel.Name = "optionsUserMessageLabel";
            optionsUserMessageLabel.Padding = new Padding(0, 0, 0, 10);
            optionsUserMessageLabel.Size = new System.Drawing.Size(219, 23);
            optionsUserMessageLabel.TabIndex = 0;
            optionsUserMessageLabel.Text = "[CHANGES_AFFECT_ALL_USERS_MESSAGE]";
            // 
            // UpdateOptionsDialog
            // 
            AcceptButton = okButton;
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(494, 189);
            Controls.Add(tableLayoutPanel3);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UpdateOptionsDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Update Service Preferences";
            Load += new EventHandler(UpdateOptionsDialog_Load);
            generalGroup.ResumeLayout(false);
            generalGroup.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ResumeLayout(false);
        }
    }
}
