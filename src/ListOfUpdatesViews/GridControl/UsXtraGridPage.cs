/*
 * Hosts a grid of updates above a description panel and serves as the list-of-updates view for a
 * presenter resolved from the StructureMap container. A load is bracketed by StartUpdate, which
 * hides the page and clears the grid, any number of AddUpdate calls, and EndUpdate, which shows
 * either the grid or the no-updates item depending on whether anything was added. Check changes
 * reported through ItemChecked go to the presenter only while the ignoreCheckEvent counter is
 * zero; every programmatic change of check state raises that counter first. Dependency rules
 * between updates are enforced through a confirmation dialog and rolled back when the user
 * declines. Rows already covered by a checked including update are marked as disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdatePresentation;
using TELRAVIK.UpdateWizard.UpdateView.Properties;
using StructureMap;

namespace TELRAVIK.UpdateWizard.UpdateView.ListOfUpdatesViews.GridControl
{
	[Pluggable("Default")]
	public class UsXtraGridPage : DevExpress.XtraEditors.XtraUserControl, IListOfUpdatesPageView
	{
		/// <summary>
		/// Set lazily by the Presenter getter and re-resolved on each ItemChecked;
		/// SelectAllCritical and SelectNone read this field directly, so one of those two must have
		/// run first.
		/// </summary>
		private IListOfUpdatesPagePresenter presenter;
		/// <summary>
		/// Reset by StartUpdate and set by AddUpdate, so EndUpdate shows the grid only if at least
		/// one update was added in between.
		/// </summary>
		private bool showingUpdates;
		private List<LayoutControlItem> chainedUpdateItems = new List<LayoutControlItem>();
		private List<LayoutControlItem> notificationItems = new List<LayoutControlItem>();
		/// <summary>
		/// A counter rather than a flag so suppression nests: EnforceRequiredUpdates raises it to
		/// 1, each SetUpdateChecked inside raises it to 2 and back to 1, and ItemChecked stays
		/// silent until the outermost call's finally block brings it to 0.
		/// </summary>
		private int ignoreCheckEvent = 0;

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private UsXtraGridView usXtraGridView1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlGroup listViewLayoutControlGroup;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
		private UsXtraUpdateDescription usXtraUpdateDescription1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private UsXtraNoUpdatesFoundControl usXtraNoUpdatesFoundControl1;
		private DevExpress.XtraLayout.LayoutControlItem noUpdatesLayoutControlItem;
		private DevExpress.XtraEditors.LabelControl updatesHiddenLabel;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUpdatesHidden;

		#region Constructors and Properties...

		/// <summary>
		/// The first read resolves the presenter and hands it this view, so later reads reuse the
		/// same instance; the cast throws if the resolved presenter does not derive from
		/// UpdateServicePagePresenterBase.
		/// </summary>
		public UpdateServicePagePresenterBase Presenter
		{
			get
			{
				if (presenter == null)
				{
					presenter = ObjectFactory.GetInstance<IListOfUpdatesPagePresenter>();
					presenter.View = this;
				}
				return (UpdateServicePagePresenterBase)presenter;
			}
		}

		public bool ListOfUpdatesVisible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

        public UsXtraGridPage()
		{
			InitializeComponent();

            // Set after InitializeComponent because the designer code assigns null to ParentPage.
            this.usXtraGridView1.ParentPage = this;

			// Runs last so that every child control created above exists when the page is
			// localized.
			Localizer.Localize(this);
		}

		#endregion

        #region Update View Methods

        /// <summary>
        /// Hides the page until EndUpdate shows it again, so the grid is not seen while it is being
        /// rebuilt.
        /// </summary>
        public void StartUpdate()
        {
            showingUpdates = false;
            ListOfUpdatesVisible = false;
            
            usXtraGridView1.Reset();
        }

        public void EndUpdate()
        {
            ShowListOfUpdates(showingUpdates);
        }

        /// <summary>
        /// Exactly one of the two layout items is visible afterwards, and the page itself is made
        /// visible in both cases.
        /// </summary>
        private void ShowListOfUpdates(bool show)
        {
            if (show)
            {
                noUpdatesLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                listViewLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else 
            {
                listViewLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                noUpdatesLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            if (show)
            {
                // Rows are displayed and groups expanded only when there is something to show.
                usXtraGridView1.DisplayUpdates();
                usXtraGridView1.ExpandAllGroups();
            }

            ICommandLine cmdLine = ObjectFactory.GetInstance<ICommandLine>();
            // In report mode the list group's default layout type becomes horizontal; nothing
            // resets it when the mode changes.
            if (cmdLine.UIMode == UIMode.ReportUpdates)
                listViewLayoutControlGroup.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Horizontal;

            this.ListOfUpdatesVisible = true;
        }

        public void DisplayUpdateInformation(DisplayUpdate update)
        {
            usXtraUpdateDescription1.DisplayUpdate(update);
        }

        public void ItemChecked(UpdateBase update)
        {
            // Check changes made by this page's own methods raise the counter, so they are not
            // reported back to the presenter as user clicks.
            if (this.ignoreCheckEvent > 0)
                return;

            List<UpdateBase> changedUpdates = new List<UpdateBase>();
            changedUpdates.Add(update);

            presenter = ObjectFactory.GetInstance<IListOfUpdatesPagePresenter>();
            presenter.UpdateChecked(changedUpdates);
        }

        public void Clear()
        {
            usXtraGridView1.Reset();
        }

        public void AddUpdate(UpdateBase update, bool updateChecked, bool userEntitledToUpdate, bool canHide)
        {
            showingUpdates = true;
            usXtraGridView1.AddUpdate(update, updateChecked, userEntitledToUpdate, canHide);
        }

        public IEnumerable<UpdateBase> GetCheckedUpdates(bool includeChainedUpdates)
        {
            return usXtraGridView1.GetCheckedUpdates(includeChainedUpdates);
        }

        /// <summary>
        /// Unlike GetCheckedUpdates, this also returns the checked rows that are disabled because a
        /// checked update includes them, so a snapshot of it keeps every row's check state.
        /// </summary>
        public IEnumerable<UpdateBase> GetCheckedUpdatesWithIncluded()
        {
            // The iterator is lazy; EnforceRequiredUpdates copies it into a list at once so the
            // snapshot reflects the state at the moment it is taken.
            foreach (DisplayUpdate updateControl in usXtraGridView1.GetDisplayUpdates())
            {
                if (updateControl.Checked)
                    yield return updateControl.UpdateBase;
            }
        }

        public bool IsAnyUpdateChecked()
        {
            return usXtraGridView1.IsAnyUpdateChecked();
        }

        public bool DisplayWarningMessages(IEnumerable<Notification> enumerable)
        {
            // Shows nothing and returns false regardless of the notifications passed in.
            return false;
        }

        public void SelectAllCritical()
        {
            ++this.ignoreCheckEvent;
            try
            {
                // Checks every row whose update is critical in one pass, then notifies the
                // presenter once instead of once per row.
                usXtraGridView1.ChangeCheckStates(true, delegate(DisplayUpdate displayUpdate)
                {
                    return displayUpdate.UpdateBase.IsCritical();
                });
                this.presenter.UpdateTotalSizeOfSelectedUpdates();
            }
            finally
            {
                --this.ignoreCheckEvent;
            }
        }

        public void SelectNone()
        {
            ++this.ignoreCheckEvent;
            try
            {
                // Unchecks all rows; the size total is refreshed once after the whole change.
                usXtraGridView1.ChangeCheckStates(false);
                this.presenter.UpdateTotalSizeOfSelectedUpdates();
            }
            finally
            {
                --this.ignoreCheckEvent;
            }
        }

        public void SaveUpdateList(IEnumerable<UpdateBase> updates)
        {
            saveFileDialog1.Filter = Resources.SaveFileDialogFilters;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The extension comparison is case-sensitive, so ".PDF" or an empty extension
                    // falls to the default case and gets the plain-text writer.
                    switch (new FileInfo(saveFileDialog1.FileName).Extension)
                    {
                        case ".txt":
                            {
                                UpdateListWriter.WriteFile(saveFileDialog1.FileName, updates, new PlaintextWriter());
                            }
                            break;
                        case ".pdf":
                            {
                                UpdateListWriter.WriteFile(saveFileDialog1.FileName, updates, new PdfWriter());
                            }
                            break;
                        default:
                            {
                                UpdateListWriter.WriteFile(saveFileDialog1.FileName, updates, new PlaintextWriter());
                            }
                            break;
                    }
                }
                catch (IOException)
                {
                    // IOException is caught first so that file-access problems get their own
                    // message; any other exception gets the general one.
                    MessageBox.Show(Resources.SaveErrorString, Resources.SaveErrorTitle, MessageBoxButtons.OK);
                }
                catch
                {
                    MessageBox.Show(Resources.SaveGeneralError, Resources.SaveErrorTitle, MessageBoxButtons.OK);
                }
            }
        }

        public void AddSspExpiredWarningToUpdate(UpdateBase update, DateTime sspExpiration)
        {
            Notification notification = new Notification(UpdateNotificationType.SoloXTRequired);
            notification.Severity = NotificationSeverity.SoloXT;
            // The expiry date is formatted as a short date in the current culture; each call
            // appends a new notification, so calling it twice gives the update two entries.
            notification.Title = string.Format(Resources.SspServiceExpired, sspExpiration.ToShortDateString());
            notification.Url = Resources.SspServiceExpiredMoreInfoURL;
            update.Notifications.Add(notification);
        }

        public void AddSspNotFoundWarningToUpdate(UpdateBase update)
        {
            Notification notification = new Notification(UpdateNotificationType.SoloXTRequired);
            notification.Severity = NotificationSeverity.SoloXT;
            notification.Title = Resources.SspServiceNotFound;
            notification.Url = Resources.SspServiceNotFoundMoreInfoURL;
            update.Notifications.Add(notification);
        }

        public void AddIERequiredWarningToUpdate(UpdateBase update, int ieVersion)
        {
            Notification notification = new Notification(UpdateNotificationType.IERequired);
            notification.Severity = NotificationSeverity.InformationOnly;
            notification.Title = Resources.IEVersionRequired;
            update.Notifications.Add(notification);
        }

        /// <summary>
        /// Flags are cleared first so that a row whose including update has been unchecked since
        /// the last pass becomes enabled again.
        /// </summary>
        public void DisableIncludedUpdates()
        {
            // First mark all the updates as not disabled
            foreach (DisplayUpdate updateControl in usXtraGridView1.GetDisplayUpdates())
            {
                updateControl.DisabledDueToInclusion = false;
            }

            // Then determine if we need to disable anything
            bool refreshList = false;
            foreach (DisplayUpdate updateControl in usXtraGridView1.GetDisplayUpdates())
            {
                if (DisableIfIncluded(updateControl))
                    refreshList = true;
            }
            if (refreshList)
            {
                // The grid is refreshed only when at least one AlreadyIncluded value actually
                // changed.
                usXtraGridView1.RefreshData();
            }
        }

        /// <summary>
        /// Returns true only when the row's AlreadyIncluded value had to be changed to match its
        /// disabled state.
        /// </summary>
        private bool DisableIfIncluded(DisplayUpdate updateControl)
        {
            List<DisplayUpdate> controlsQueued = new List<DisplayUpdate>();
            if (ShouldDisableIfIncluded(updateControl, ref controlsQueued))
            {
                // If this update is being disabled and the user already checked
                // it, we should leave it checked.  Otherwise set its disabled state.
                if (controlsQueued.Contains(updateControl))
                {
                    // Handles a cycle through this row itself. For example, if X is included by Y
                    // and Y by X, and X is checked but Y is not, the walk from X queues Y and then
                    // X and finds X checked. X then stays enabled (!true = false), so a checked
                    // row is not disabled by its own check coming back round the cycle.
                    updateControl.DisabledDueToInclusion = !updateControl.Checked;
                }
                else
                {
                    updateControl.DisabledDueToInclusion = true;
                }
            }
            // Keeps the update's AlreadyIncluded in step with the row's flag.
            if (updateControl.UpdateBase.AlreadyIncluded != updateControl.DisabledDueToInclusion)
            {
                updateControl.UpdateBase.AlreadyIncluded = updateControl.DisabledDueToInclusion;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Depth-first over the updates that include this one. It is true as soon as one of them is
        /// checked or is itself included by a checked update. The shared list stops revisits, so
        /// cycles end, and including updates with no row in the grid are skipped.
        /// </summary>
        private bool ShouldDisableIfIncluded(DisplayUpdate updateControl, ref List<DisplayUpdate> processedUpdates)
        {
            foreach (UpdateBase inclusiveUpdate in updateControl.UpdateBase.InclusiveUpdates)
            {
                DisplayUpdate inclusiveUpdateControl = GetControlForUpdate(inclusiveUpdate);
                if (inclusiveUpdateControl != null && !processedUpdates.Contains(inclusiveUpdateControl))
                {
                    processedUpdates.Add(inclusiveUpdateControl);

                    // If this update is included, this one doesn't need to be installed
                    if (inclusiveUpdateControl.Checked || ShouldDisableIfIncluded(inclusiveUpdateControl, ref processedUpdates))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Linear search by Id; returns null when the update has no row in the grid.
        /// </summary>
        private DisplayUpdate GetControlForUpdate(UpdateBase update)
        {
            foreach (DisplayUpdate updateControl in usXtraGridView1.GetDisplayUpdates())
            {
                if (updateControl.UpdateBase.Id.Equals(update.Id))
                    return updateControl;
            }

            return null;
        }

        public void DisplayNoUpdatesAvailable()
        {
            ShowListOfUpdates(false);
        }

        /// <summary>
        /// Left empty; the visible parts are switched by ShowListOfUpdates instead.
        /// </summary>
        public void DisplayView(bool showList, bool showInfo)
        {
            // Not needed
        }

        /// <summary>
        /// Applies the rules for each triggering update in turn and stops at the first one the user
        /// declines, restoring earlier check states. Suppression covers both the rule changes and
        /// the rollback.
        /// </summary>
        public void EnforceRequiredUpdates(List<UpdateBase> updates)
        {
            ++this.ignoreCheckEvent;
            try
            {
                // Snapshot taken before any rule is applied; chained updates are left out so the
                // rollback compares only directly listed rows, and included rows are kept so they
                // get their own check state back.
                List<UpdateBase> oldCheckedUpdates = new List<UpdateBase>(this.GetCheckedUpdatesWithIncluded());

                // Rules are applied in list order, so changes accepted for earlier updates stay in
                // place until a later decline triggers the rollback below.
                foreach (UpdateBase update in updates)
                {
                    bool checkStateUpdated = EnforceRequiredUpdates(update);

                    // The required changes were declined, so restore
                    // the previous check states.
                    if (!checkStateUpdated)
                    {
                        foreach (DisplayUpdate updateControl in usXtraGridView1.GetDisplayUpdates())
                        {
                            // If this is the update that triggered the 
                            // change but we no longer want to show a 
                            // new checked state, revert to the old one.
                            if (updates.Contains(updateControl.UpdateBase))
                            {
                                // The snapshot was taken after the user's click, so it already
                                // holds the new state of a triggering row; flipping the row's
                                // current state is what undoes the click. For example, if A was
                                // just checked and its required update is declined, A goes back to
                                // unchecked.
                                this.SetUpdateChecked(updateControl.UpdateBase, !updateControl.Checked);
                            }
                            else
                            {
                                // This update wasn't changed directly, so
                                // make it match whatever it started out as.
                                this.SetUpdateChecked(updateControl.UpdateBase, oldCheckedUpdates.Contains(updateControl.UpdateBase));
                            }
                        }
                        break;
                    }
                }
            }
            finally
            {
                --this.ignoreCheckEvent;
            }
        }

        /// <summary>
        /// A checked update pulls in its required updates and then pushes out its disallowed ones;
        /// the second dialog appears only if the first was accepted. An unchecked update pushes out
        /// its dependents. Returns false as soon as any dialog is declined.
        /// </summary>
        public bool EnforceRequiredUpdates(UpdateBase update)
        {
            if (IsUpdateChecked(update))
            {
                string updateBasedOnCheckStateMessage = string.Format(Resources.RequiredUpdatesMessage, update.GetDisplayName());
                bool checkStateChanged = EnforceRequiredUpdates(update.RequiredUpdates, true, updateBasedOnCheckStateMessage);
                if (!checkStateChanged)
                    return false;

                updateBasedOnCheckStateMessage = string.Format(Resources.DisallowedUpdatesMessage, update.GetDisplayName());
                checkStateChanged = EnforceRequiredUpdates(update.DisallowedUpdates, false, updateBasedOnCheckStateMessage);
                if (!checkStateChanged)
                    return false;
            }
            else
            {
                string updateBasedOnCheckStateMessage = string.Format(Resources.DependentUpdatesMessage, update.GetDisplayName());
                bool checkStateChanged = EnforceRequiredUpdates(update.DependentUpdates, false, updateBasedOnCheckStateMessage);
                if (!checkStateChanged)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Only updates whose state differs from the target are listed; with none, no dialog is
        /// shown and the result is true. Rows disabled due to inclusion count as unchecked when
        /// compared here.
        /// </summary>
        private bool EnforceRequiredUpdates(List<UpdateBase> requiredUpdates, bool shouldBeChecked, string message)
        {
            List<UpdateBase> updatesThatMustChangeCheckState = new List<UpdateBase>();
            foreach (UpdateBase requiredUpdate in requiredUpdates)
            {
                if (IsUpdateChecked(requiredUpdate) != shouldBeChecked)
                    updatesThatMustChangeCheckState.Add(requiredUpdate);
            }

            if (ShowRequiredUpdatesMessage(message, updatesThatMustChangeCheckState))
            {
                foreach (UpdateBase updateToChange in updatesThatMustChangeCheckState)
                {
                    SetUpdateChecked(updateToChange, shouldBeChecked);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        public void SetUpdateChecked(UpdateBase update, bool checkState)
        {
            // This can be called by the passive controller that specifies the checked status of certain update to the view
            // If we're in auto update (or some other) mode where updates on this list shouldn't be checked, don't check them
            IUpdateServiceAccessMode accessMode = ObjectFactory.GetInstance<IUpdateServiceAccessMode>();
            // Disabled and AutomaticCheck block every change, including unchecking;
            // AutomaticInstall lets through only critical updates; any other mode falls through to
            // the change below.
            switch (accessMode.GetAccessMode())
            {
                case AccessMode.Disabled:
                case AccessMode.AutomaticCheck:
                    {
                        return; // If we don't want to check anything, leave it unchecked!
                    }
                case AccessMode.AutomaticInstall:
                    {
                        if (!update.IsCritical())
                            return;     // If this is not a critical update and we're not supposed to have it checked, leave it unchecked!
                        break;
                    }
            }

            this.ignoreCheckEvent++;
            try
            {
                // Don't enforce the rules on what's allowed when we're just setting
                // the state of things.
                bool updateRefreshNeeded = false;
                foreach (DisplayUpdate updateControl in usXtraGridView1.GetDisplayUpdates())
                {
                    // Every row with a matching Id is updated, and already-matching rows are
                    // skipped so an unchanged state causes no redisplay.
                    if (updateControl.UpdateBase.Id.Equals(update.Id) && updateControl.Checked != checkState)
                    {
                        updateControl.Checked = checkState;
                        updateRefreshNeeded = true;
                    }
                }
                if (updateRefreshNeeded)
                    usXtraGridView1.DisplayUpdates();
            }
            finally
            {
                this.ignoreCheckEvent--;
            }

            return;
        }

        public bool ShowRequiredUpdatesMessage(string message, List<UpdateBase> requiredUpdates)
        {
            // A zero count means nothing to confirm, so the caller proceeds without a dialog.
            if (requiredUpdates.Count <= 0)
                return true;

            // The dialog is modal to the parent form and takes its title, so the page must be
            // hosted in a form when this runs.
            using (RequiredUpdatesMessage warningMessage = new RequiredUpdatesMessage(message, base.ParentForm.Text, requiredUpdates))
            {
                DialogResult result = warningMessage.ShowDialog(base.ParentForm);
                return result == DialogResult.OK;
            }
        }

        private bool IsUpdateChecked(UpdateBase update)
        {
            if (null != update)
            {
                foreach (DisplayUpdate updateControl in usXtraGridView1.GetDisplayUpdates())
                {
                    if (updateControl.UpdateBase.Id.Equals(update.Id))
                    {
                        // A row disabled because an including update is checked counts as not
                        // checked; an update without a row also gives false.
                        return updateControl.Checked && !updateControl.DisabledDueToInclusion;
                    }
                }
            }
            return false;
        }

        public bool DisplayNewNotificationsMessage(bool critical)
        {
            if (critical)
            {
                // The result is inverted: answering No returns true and Yes returns false, in both
                // branches.
                DialogResult result = MessageBox.Show(Resources.IncompatibilitiesPrompt_Critical, base.ParentForm.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                return result == DialogResult.No;
            }
            else
            {
                DialogResult result = MessageBox.Show(Resources.IncompatibilitiesPrompt_Warning, base.ParentForm.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                return result == DialogResult.No;
            }
        }

        public bool RefreshShownUpdates()
        {
            usXtraGridView1.RefreshData();
            usXtraUpdateDescription1.RefreshData();
            // Always returns true after refreshing both the grid and the description panel.
            return true;
        }

        public void BringIncompatibilitiesToTop()
        {
            usXtraGridView1.BringIncompatibilitiesToTop();
        }

        /// <summary>
        /// 0 hides the label row, 1 uses the singular text, and any other value, including a
        /// negative one, is formatted into the plural text, so 3 gives the plural text with 3 in
        /// it.
        /// </summary>
        public void DisplayHiddenUpdateCount(int hiddenCount)
        {
            switch (hiddenCount)
            {
                case 0:
                    this.layoutControlItemUpdatesHidden.Visibility = LayoutVisibility.Never;
                    break;
                case 1:
                    this.updatesHiddenLabel.Text = Resources.SingleUpdateHidden;
                    this.layoutControlItemUpdatesHidden.Visibility = LayoutVisibility.Always;
                    break;
                default:
                    this.updatesHiddenLabel.Text = string.Format(Resources.MultipleUpdatesHidden, hiddenCount);
                    this.layoutControlItemUpdatesHidden.Visibility = LayoutVisibility.Always;
                    break;
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container only when disposing explicitly, then lets the base class
        /// release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The list group is stacked top to bottom: hidden-count label at 0 (height 13), grid at 13
        /// (448), a fixed 5-pixel spacer at 461, and description panel at 466 (239), ending at 705.
        /// The no-updates item fills 705 to 735, the page's full height. Every BeginInit and
        /// SuspendLayout here is paired with an EndInit or ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.updatesHiddenLabel = new DevExpress.XtraEditors.LabelControl();
            this.usXtraNoUpdatesFoundControl1 = new UsXtraNoUpdatesFoundControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.usXtraUpdateDescription1 = new UsXtraUpdateDescription();
            this.usXtraGridView1 = new UsXtraGridView();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.listViewLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemUpdatesHidden = new DevExpress.XtraLayout.LayoutControlItem();
            this.noUpdatesLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listViewLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUpdatesHidden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noUpdatesLayoutControlItem)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.BackColor = System.Drawing.Color.White;
            this.layoutControl1.Controls.Add(this.updatesHiddenLabel);
            this.layoutControl1.Controls.Add(this.usXtraNoUpdatesFoundControl1);
            this.layoutControl1.Controls.Add(this.panelControl1);
            this.layoutControl1.Controls.Add(this.usXtraGridView1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.layoutControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(649, 735);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // updatesHiddenLabel
            // 
            this.updatesHiddenLabel.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.updatesHiddenLabel.Location = new System.Drawing.Point(547, 0);
            this.updatesHiddenLabel.Name = "updatesHiddenLabel";
            this.updatesHiddenLabel.Size = new System.Drawing.Size(97, 13);
            this.updatesHiddenLabel.StyleController = this.layoutControl1;
            this.updatesHiddenLabel.TabIndex = 13;
            this.updatesHiddenLabel.Text = "updatesHiddenLabel";
            // 
            // usXtraNoUpdatesFoundControl1
            // 
            this.usXtraNoUpdatesFoundControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.usXtraNoUpdatesFoundControl1.Appearance.Options.UseBackColor = true;
            this.usXtraNoUpdatesFoundControl1.Location = new System.Drawing.Point(5, 710);
            this.usXtraNoUpdatesFoundControl1.Name = "usXtraNoUpdatesFoundControl1";
            this.usXtraNoUpdatesFoundControl1.Size = new System.Drawing.Size(639, 20);
            this.usXtraNoUpdatesFoundControl1.TabIndex = 12;
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.AliceBlue;
            this.panelControl1.Appearance.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Appearance.Options.UseBorderColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl1.Controls.Add(this.usXtraUpdateDescription1);
            this.panelControl1.Location = new System.Drawing.Point(5, 466);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(639, 239);
            this.panelControl1.TabIndex = 11;
            // 
            // usXtraUpdateDescription1
            // 
            this.usXtraUpdateDescription1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.usXtraUpdateDescription1.Location = new System.Drawing.Point(2, 2);
            this.usXtraUpdateDescription1.LookAndFeel.SkinName = "Blue";
            this.usXtraUpdateDescription1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.usXtraUpdateDescription1.Name = "usXtraUpdateDescription1";
            this.usXtraUpdateDescription1.Size = new System.Drawing.Size(635, 235);
            this.usXtraUpdateDescription1.TabIndex = 0;
            // 
            // usXtraGridView1
            // 
            this.usXtraGridView1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.usXtraGridView1.Appearance.Options.UseBackColor = true;
            this.usXtraGridView1.Location = new System.Drawing.Point(5, 14);
            this.usXtraGridView1.Name = "usXtraGridView1";
            this.usXtraGridView1.ParentPage = null;
            this.usXtraGridView1.Size = new System.Drawing.Size(639, 447);
            this.usXtraGridView1.TabIndex = 0;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AllowCustomizeChildren = false;
            this.layoutControlGroup1.AppearanceGroup.BackColor = System.Drawing.Color.White;
            this.layoutControlGroup1.AppearanceGroup.BorderColor = System.Drawing.Color.White;
            this.layoutControlGroup1.AppearanceGroup.Options.UseBackColor = true;
            this.layoutControlGroup1.AppearanceGroup.Options.UseBorderColor = true;
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.listViewLayoutControlGroup,
            this.noUpdatesLayoutControlItem});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(649, 735);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // listViewLayoutControlGroup
            // 
            this.listViewLayoutControlGroup.AllowCustomizeChildren = false;
            this.listViewLayoutControlGroup.CustomizationFormText = "listViewLayoutControlGroup";
            this.listViewLayoutControlGroup.GroupBordersVisible = false;
            this.listViewLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem7,
            this.emptySpaceItem4,
            this.layoutControlItemUpdatesHidden});
            this.listViewLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.listViewLayoutControlGroup.Name = "listViewLayoutControlGroup";
            this.listViewLayoutControlGroup.OptionsItemText.TextToControlDistance = 5;
            this.listViewLayoutControlGroup.Size = new System.Drawing.Size(649, 705);
            this.listViewLayoutControlGroup.Text = "listViewLayoutControlGroup";
            this.listViewLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.usXtraGridView1;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 13);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 1, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(649, 448);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.AppearanceItemCaption.BackColor = System.Drawing.Color.White;
            this.layoutControlItem7.AppearanceItemCaption.Options.UseBackColor = true;
            this.layoutControlItem7.Control = this.panelControl1;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 466);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 0, 0);
            this.layoutControlItem7.Size = new System.Drawing.Size(649, 239);
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 461);
            this.emptySpaceItem4.MaxSize = new System.Drawing.Size(0, 5);
            this.emptySpaceItem4.MinSize = new System.Drawing.Size(10, 5);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(649, 5);
            this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemUpdatesHidden
            // 
            this.layoutControlItemUpdatesHidden.Control = this.updatesHiddenLabel;
            this.layoutControlItemUpdatesHidden.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.layoutControlItemUpdatesHidden.CustomizationFormText = "layoutControlItemUpdatesHidden";
            this.layoutControlItemUpdatesHidden.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemUpdatesHidden.Name = "layoutControlItemUpdatesHidden";
            this.layoutControlItemUpdatesHidden.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 0, 0);
            this.layoutControlItemUpdatesHidden.Size = new System.Drawing.Size(649, 13);
            this.layoutControlItemUpdatesHidden.Text = "layoutControlItemUpdatesHidden";
            this.layoutControlItemUpdatesHidden.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemUpdatesHidden.TextToControlDistance = 0;
            this.layoutControlItemUpdatesHidden.TextVisible = false;
            // 
            // noUpdatesLayoutControlItem
            // 
            this.noUpdatesLayoutControlItem.Control = this.usXtraNoUpdatesFoundControl1;
            this.noUpdatesLayoutControlItem.CustomizationFormText = "noUpdatesLayoutControlItem";
            this.noUpdatesLayoutControlItem.Location = new System.Drawing.Point(0, 705);
            this.noUpdatesLayoutControlItem.Name = "noUpdatesLayoutControlItem";
            this.noUpdatesLayoutControlItem.Size = new System.Drawing.Size(649, 30);
            this.noUpdatesLayoutControlItem.Text = "noUpdatesLayoutControlItem";
            this.noUpdatesLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.noUpdatesLayoutControlItem.TextToControlDistance = 0;
            this.noUpdatesLayoutControlItem.TextVisible = false;
            // 
            // UsXtraGridPage
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "UsXtraGridPage";
            this.Size = new System.Drawing.Size(649, 735);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listViewLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUpdatesHidden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noUpdatesLayoutControlItem)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
