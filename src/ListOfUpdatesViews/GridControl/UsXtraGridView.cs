using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateView.Properties;

namespace TELRAVIK.UpdateWizard.UpdateView.ListOfUpdatesViews.GridControl
{
    /// <summary>
    /// This page represents the Updates Available page of the wizard.
    /// </summary>
    public class UsXtraGridView : XtraUserControl
    {
        #region Designer Variables

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn colTitle;
        private DevExpress.XtraGrid.Columns.GridColumn colSize;
        private DevExpress.XtraGrid.Columns.GridColumn colSeverity;
        private DevExpress.XtraGrid.Columns.GridColumn colSoftwareType;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit sspLockedRepositoryItemCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colChecked;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit includedUpdateRepositoryItemCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colIcon;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colIndicator;
        private DevExpress.Utils.ToolTipController gridToolTipController;

        #endregion

        #region Private Variables

        private List<DisplayUpdate> displayUpdates;

        private UsXtraGridPage parentPage;

        #endregion

        #region Constructors

        /// <summary>
        /// Standard constructor.
        /// </summary>
        public UsXtraGridView()
        {
            InitializeComponent();
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets and sets the parent of the grid that gets called along the
        /// way to do certain things.
        /// </summary>
        public UsXtraGridPage ParentPage
        {
            get { return parentPage; }
            set { parentPage = value; }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Add an update to the grid.
        /// </summary>
        /// <param name="update">A reference to the update that is to be added.</param>
        /// <param name="updateChecked">A boolean that represents whether or not the update should
        /// be checked for installation.</param>
        /// <param name="userEntitledToUpdate">Indicates if user is allowed to modify this update's installation state.</param>
        /// <param name="canHide">Indicates whether or not the update is not required to be installed.</param>
        public void AddUpdate(UpdateBase update, bool updateChecked, bool userEntitledToUpdate, bool canHide)
        {
            DisplayUpdate displayUpdate = new DisplayUpdate(update, updateChecked, userEntitledToUpdate, canHide);
            // The icon is computed once when the update is added. RefreshData recomputes it if
            // notifications change later.
            SetHighestSeverityIcon(displayUpdate);
            displayUpdates.Add(displayUpdate);
        }

        /// <summary>
        /// This method resets this class to prepare it to display a new
        /// series of updates.
        /// </summary>
        public void Reset()
        {
            // The list is created and bound to the grid only once. After that it is cleared in
            // place, so the grid keeps the same data source. Reset must run before the first
            // AddUpdate, because displayUpdates is null until then.
            if (displayUpdates == null)
            {
                displayUpdates = new List<DisplayUpdate>();
                gridControl.DataSource = displayUpdates;
            }

            displayUpdates.Clear();
        }

        /// <summary>
        /// This method gets called when all updates have been added, and it causes
        /// the grid control to display the entire list of updates.
        /// </summary>
        public void DisplayUpdates()
        {
            // The data source is refreshed first so the parent page sees the new rows before it
            // disables included updates. Only then is the focused row's information shown and the
            // columns fitted to the final content.
            gridControl.RefreshDataSource();
            parentPage.DisableIncludedUpdates();
            DisplayUpdateInformation(GetUpdateForRow(gridView.FocusedRowHandle));
            UpdateColumnWidths();
        }

        /// <summary>
        /// Causes all data to refresh, but does not change anything except for
        /// eg free space.
        /// </summary>
        public void RefreshData()
        {
            // Icons are recomputed for every row, because notifications may have changed since the
            // update was added.
            foreach (DisplayUpdate du in displayUpdates)
                SetHighestSeverityIcon(du);

            gridView.RefreshData();
        }

        /// <summary>
        /// Scrolls to and focuses the first row whose update has a highest
        /// NotificationSeverity other than NotificationSeverity.None.
        /// </summary>
        public void BringIncompatibilitiesToTop()
        {
            // Row handles here run in the sorted, grouped display order, so this finds the first
            // flagged update the user sees, not the first one added. Null and None both count as
            // unflagged.
            for (int i = 0;i < gridView.DataRowCount;i++)
            {
                DisplayUpdate du = GetUpdateForRow(i);
                NotificationSeverity? highestSeverity = GetHighestNotificationSeverityForUpdate(du.UpdateBase);
                if (highestSeverity.HasValue &&
                    highestSeverity != NotificationSeverity.None)
                {
                    gridView.MakeRowVisible(i, false);
                    gridView.FocusedRowHandle = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Expand all of the UI's grouped headers.
        /// </summary>
        public void ExpandAllGroups()
        {
            gridView.ExpandAllGroups();
        }

        #endregion

        #region Other Private Methods

        /// <summary>
        /// Sets the update's severity icon to be represenative of its NotificationSeverities
        /// </summary>
        private void SetHighestSeverityIcon(DisplayUpdate displayUpdate)
        {
            NotificationSeverity? highestSeverity = GetHighestNotificationSeverityForUpdate(displayUpdate.UpdateBase);
            if (highestSeverity == null)
            {
                displayUpdate.SeverityIcon = null;
                displayUpdate.SeverityIconTooltip = null;
            }
            else
            {
                switch (highestSeverity)
                {
                    // Incompatible and RebootRequired share the critical icon and tooltip.
                    case (NotificationSeverity.Incompatible):
                    case (NotificationSeverity.RebootRequired):
                        displayUpdate.SeverityIcon = Resources.CriticalIcon;
                        displayUpdate.SeverityIconTooltip = Resources.CriticalIconTooltip;
                        break;
                    case (NotificationSeverity.Warning):
                        displayUpdate.SeverityIcon = Resources.WarningIcon;
                        displayUpdate.SeverityIconTooltip = Resources.WarningIconTooltip;
                        break;
                    case (NotificationSeverity.Info):
                        displayUpdate.SeverityIcon = Resources.AlertIcon;
                        // Info shows an icon with no tooltip text.
                        displayUpdate.SeverityIconTooltip = null;
                        break;
                    default: // NotificationSeverity.Full/None and other new severity types not yet handled here
                        displayUpdate.SeverityIcon = null;
                        displayUpdate.SeverityIconTooltip = null;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the highest NotificationSeverity from the given update's notification silos
        /// </summary>
        private NotificationSeverity? GetHighestNotificationSeverityForUpdate(UpdateBase update)
        {
            // This returns null when the update has no notifications, which callers treat
            // differently from NotificationSeverity.None. Severities are ranked by their enum
            // order. For example, notifications of Info and Warning yield whichever of the two the
            // enum declares later.
            NotificationSeverity? severity = null;
            foreach (Notification notification in update.Notifications)
            {
                if (severity == null)
                    severity = notification.Severity;
                else if (severity < notification.Severity)
                    severity = notification.Severity;
            }
            return severity;
        }

        /// <summary>
        /// Gets all of the Select Updates that are in this page of the wizard.
        /// </summary>
        public IEnumerable<DisplayUpdate> GetDisplayUpdates()
        {
            // This is a lazy iterator, so it reflects the list as it stands when enumerated. A
            // Reset during enumeration changes what is returned.
            foreach (DisplayUpdate displayUpdate in displayUpdates)
                yield return displayUpdate;
        }

        /// <summary>
        /// This method changes all of the checked states of the updates
        /// to the new check state specified.
        /// </summary>
        /// <param name="checkState">A boolean that represents the new check state.</param>
        /// <param name="changeStateAllowed">A reference to the CanChangeState method.</param>
        public void ChangeCheckStates(bool checkState, CanChangeState changeStateAllowed)
        {
            foreach (DisplayUpdate displayUpdate in displayUpdates)
            {
                // The parent page's DisableIncludedUpdates runs again at the end, after the new
                // check states are applied.
                if (changeStateAllowed(displayUpdate))
                    displayUpdate.Checked = checkState;
            }
            
            DisplayUpdates();
        }

        /// <summary>
        /// This method changes the check states with no FilterHandler.
        /// </summary>
        /// <param name="checkState">A boolean that represents the new check state.</param>
        public void ChangeCheckStates(bool checkState)
        {
            // Every update passes the filter, so all check states are set.
            ChangeCheckStates(checkState, delegate(DisplayUpdate x) { return true; });
        }

        /// <summary>
        /// Determines whether or not at least one of the updates has been checked.
        /// </summary>
        /// <returns>A Boolean that indicates if at least one update is checked.</returns>
        public bool IsAnyUpdateChecked()
        {
            foreach (DisplayUpdate displayUpdate in displayUpdates)
            {
                if (displayUpdate.Checked)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Gets all of the checked updates that are in this object's list of updates.
        /// </summary>
        /// <param name="includeChainedUpdates">A Boolean that indicadtes if the chained updates 
        /// should be included.</param>
        public IEnumerable<UpdateBase> GetCheckedUpdates(bool includeChainedUpdates)
        {
            if (displayUpdates != null)
            {
                foreach (DisplayUpdate displayUpdate in displayUpdates)
                {
                    // Included updates are skipped even when checked. Chained updates are returned
                    // only along with a checked, non-included parent and are not filtered further.
                    if (displayUpdate.Checked && !displayUpdate.DisabledDueToInclusion)
                    {
                        yield return displayUpdate.UpdateBase;

                        if (includeChainedUpdates)
                        {
                            foreach (UpdateBase update in displayUpdate.UpdateBase.ChainedUpdates)
                                yield return update;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method resizes the columns to make sure they are not too small to
        /// read be read.
        /// </summary>
        private void UpdateColumnWidths()
        {
            gridView.BestFitColumns();
        }

        /// <summary>
        /// This method gives a priority to the category and section groups.
        /// </summary>
        /// <param name="columnLevel">An integer that represents the current group level.</param>
        /// <param name="text">The text that needs to be assigned a priority.</param>
        /// <returns>An int that represents the priority.</returns>
        private int GetPriority(int columnLevel, string text)
        {
            // The column level is the GroupIndex of the sorted column. The designer groups two
            // columns (GroupCount = 2) in SortInfo order, so level 0 is colSeverity and level 1 is
            // colSoftwareType. Changing that order or the group count makes these cases rank the
            // wrong column.
            switch (columnLevel)
            {
                case 0:   // category
                    if (text.Equals(Resources.UpdateListSectionTitle_Urgent))
                        return 1;
                    if (text.Equals(Resources.UpdateListSectionTitle_Critical))
                        return 2;
                    break;
                case 1:   // section
                    if (text.Equals(Resources.Control_adeSection))
                        return 0;
                    if (text.Equals(Resources.Control_applicationSection))
                        return 1;
                    if (text.Equals(Resources.Control_driverSection))
                        return 4;
                    if (text.Equals(Resources.Control_firmwareSection))
                        return 8;
                    if (text.Equals(Resources.Control_moduleSection))
                        return 2;
                    if (text.Equals(Resources.Control_referenceSection))
                        return 9;
                    if (text.Equals(Resources.Control_runTimeSection))
                        return 5;
                    if (text.Equals(Resources.Control_toolkitSection))
                        return 3;
                    if (text.Equals(Resources.Control_utilitySection))
                        return 6;
                    break;
            }
            return 100;   // default to not urgent or critical
        }

        /// <summary>
        /// This method keeps track of certain sorts and changes them in certain cases.
        /// </summary>
        /// <param name="sender">An object that is the event sender.</param>
        /// <param name="e">A CustomColumnSortEventArgs object that represents the sort event
        /// arguments.</param>
        private void gridView1_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            // Determine which group level we are processing
            int groupLevel = e.Column.GroupIndex;
            // Determine the priorities
            int priority1 = GetPriority(groupLevel, e.Value1.ToString());
            int priority2 = GetPriority(groupLevel, e.Value2.ToString());

            // Lower priority values sort first, so in ascending order an urgent group (1) comes
            // before a critical one (2), and drivers (4) come before firmware (8). Any text that
            // GetPriority does not recognise gets 100, so it sorts after every known group. Two
            // unrecognised values compare as equal, so their order relative to each other is left
            // to the grid.
            e.Result = Comparer<int>.Default.Compare(priority1, priority2);
            e.Handled = true;
        }

        /// <summary>
        /// This method sets the border under the group rows to a light gray.
        /// </summary>
        /// <param name="sender">An object that is the event sender.</param>
        /// <param name="e">A RowObjectCustomDrawEventArgs object that represents the painting event
        /// arguments.</param>
        private void gridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            // Leaving Handled false lets the grid still paint the row with the adjusted
            // appearance.
            e.Handled = false;

            int rowLevel = gridView.GetRowLevel(e.RowHandle);
            // Level 0 rows are the severity groups and get the gray separator line. Deeper group
            // rows are the software type headers.
            if (rowLevel == 0)   // for the section groups
            {
                e.Appearance.ForeColor = Color.Black;   // set the text color (among other things)
                e.Graphics.DrawLine(Pens.LightGray, e.Info.Bounds.Left, e.Info.Bounds.Top + 3, e.Info.Bounds.Right, e.Info.Bounds.Top + 3);  // draw a line at 3 pixels from the top, ie the gray separator between sections
            }
            else   // for the grouped headers
            {
                e.Appearance.ForeColor = Color.Blue;
                e.Appearance.Font = new Font(e.Appearance.Font.FontFamily, 8.25f);
            }
        }

        /// <summary>
        /// When the grid control is resized, the columns must be resized as well.
        /// </summary>
        /// <param name="sender">An object that is the event sender.</param>
        /// <param name="e">An EventArgs object that represents the event arguments.</param>
        private void gridControl1_Resize(object sender, EventArgs e)
        {
            UpdateColumnWidths();
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);

            // The DataSource stays null until the first Reset, so no fitting is done before any
            // data is bound.
            if (gridControl.DataSource != null)
                gridView.BestFitColumns();
        }

        /// <summary>
        /// This method displays information about an update to a reference object.
        /// </summary>
        /// <param name="displayUpdate">A reference to the the DisplayUpdate object that
        /// contains the information that is to be displayed.</param>
        private void DisplayUpdateInformation(DisplayUpdate displayUpdate)
        {
            parentPage.DisplayUpdateInformation(displayUpdate);
        }

        /// <summary>
        /// This method displays information when the focused row changes.
        /// </summary>
        /// <param name="sender">An object that is the event sender.</param>
        /// <param name="e">A FocusedRowChangedEventArgs object that represents the
        /// event arguments.</param>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The layout is recalculated before the repaint so that RowAutoHeight rows are
            // remeasured for the new focus.
            gridView.LayoutChanged();

            gridControl.Refresh();

            // A group row gives null here, and it is still passed on to the parent page.
            DisplayUpdateInformation(GetUpdateForRow(e.FocusedRowHandle));
        }

        /// <summary>
        /// This method switches les checkboxes according to whether
        /// the update is locked or not.
        /// </summary>
        /// <param name="sender">An object that is the event sender.</param>
        /// <param name="e">A CustomRowCellEditEventArgs object that represents the change event
        /// arguments.</param>
        private void gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Each row's checkbox editor is chosen from its behaviour. SspLocked shows the
            // read-only lock picture, and NotAllowed shows a read-only editor with user-defined
            // style.
            if (gridView.IsDataRow(e.RowHandle) &&
                e.Column == colChecked)
            {
                DisplayUpdate displayUpdate = GetUpdateForRow(e.RowHandle);
                if (displayUpdate != null)
                {
                    switch (displayUpdate.UpdateCheckboxBehavior)
                    {
                        case DisplayUpdate.CheckboxBehavior.Allowed:
                            e.RepositoryItem = repositoryItemCheckEdit;
                            break;
                        case DisplayUpdate.CheckboxBehavior.SspLocked:
                            e.RepositoryItem = sspLockedRepositoryItemCheckEdit;
                            break;
                        case DisplayUpdate.CheckboxBehavior.NotAllowed:
                            e.RepositoryItem = includedUpdateRepositoryItemCheckEdit;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Make the update indicator font bold if necessary.
        /// </summary>
        /// <param name="sender">An object that is the event sender.</param>
        /// <param name="e">A RowCellCustomDrawEventArgs object that represents the change event
        /// arguments.</param>
        private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column == colIndicator)
            {
                string indicatorValue = e.CellValue as string;
                // An empty indicator gets the default font. Only the New and Urgent resource texts
                // are emphasised, with Urgent also drawn in red.
                if (!indicatorValue.Equals(string.Empty))
                {
                    if (indicatorValue.Equals(Resources.UpdateIndicator_New))
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    else if (indicatorValue.Equals(Resources.UpdateIndicator_Urgent))
                    {
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                        e.Appearance.ForeColor = Color.Red;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the DisplayUpdate associated with the given RowHandle number.
        /// </summary>
        /// <param name="rowHandle">The RowHandle, as a number.</param>
        private DisplayUpdate GetUpdateForRow(int rowHandle)
        {
            // Group rows and invalid handles yield null rather than a row object.
            if (gridView.IsDataRow(rowHandle))
                return gridView.GetRow(rowHandle) as DisplayUpdate;
            return null;
        }

        /// <summary>
        /// Toggles the focused checkbox if it is allowed to do so.
        /// </summary>
        private void ToggleCheckboxIfAllowed(int rowHandle)
        {
            DisplayUpdate displayUpdate = GetUpdateForRow(rowHandle);
            // The view is not editable (OptionsBehavior.Editable = false), so checkboxes change
            // only through this method, from a mouse click or the space key. Rows that are not
            // Allowed are left unchanged.
            if (displayUpdate.UpdateCheckboxBehavior == DisplayUpdate.CheckboxBehavior.Allowed)
            {
                // Invert current state
                bool checkedState = (bool)gridView.GetRowCellValue(rowHandle, colChecked);
                // Setting the cell value raises CellValueChanged, which tells the parent page
                // about the tick.
                gridView.SetRowCellValue(rowHandle, colChecked, !checkedState);

                // This forces the row to repaint with its new check state.
                gridView.LayoutChanged();
            }
        }

        private void GridView_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo info = gridView.CalcHitInfo(e.Location);
            // Only clicks on a data cell in the check column toggle. Clicks on group rows or other
            // cells fall through.
            if (info.HitTest == GridHitTest.RowCell
                && info.Column == colChecked
                && gridView.IsDataRow(info.RowHandle))
            {
                ToggleCheckboxIfAllowed(info.RowHandle);
            }
        }

        private void GridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Space toggles the focused data row. Group rows are ignored.
            if (e.KeyChar == ' ' && gridView.IsDataRow(gridView.FocusedRowHandle))
            {
                ToggleCheckboxIfAllowed(gridView.FocusedRowHandle);
            }
        }

        /// <summary>
        /// This method is called when a checkbox is checked or unchecked.
        /// </summary>
        /// <param name="sender">An object that is the event sender.</param>
        /// <param name="e">A CellValueChangedEventArgs object that represents the event
        /// arguments.</param>
        private void gridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only changes to the check column are reported to the parent page.
            if (e.Column == colChecked)
            {
                DisplayUpdate displayUpdate = GetUpdateForRow(e.RowHandle);
                parentPage.ItemChecked(displayUpdate.UpdateBase);
            }
        }

        /// <summary>
        /// Tooltips for the SeverityIcon and the lock icon.
        /// </summary>
        /// <param name="sender">An object that is the event sender.</param>
        /// <param name="e">A ToolTipControllerGetActiveObjectInfoEventArgs object that represents 
        /// the event arguments.</param>
        private void GridToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            GridHitInfo info = gridView.CalcHitInfo(e.ControlMousePosition);
            if (info.InRowCell && info.Column == colIcon)
            {
                // The tooltip text is the icon's stored tooltip, which can be null for rows with
                // no icon or with Info severity.
                e.Info = new ToolTipControlInfo(gridView, GetUpdateForRow(info.RowHandle).SeverityIconTooltip);
            }
            else if (info.InRowCell && info.Column == colChecked)
            {
                // Only locked rows show the lock tooltip over the check column.
                if (GetUpdateForRow(info.RowHandle).SspLocked)
                {
                    e.Info = new ToolTipControlInfo(gridView, Resources.SspIconTooltip);
                }
            }
        }

        #endregion

        #region Component Designer generated code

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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colChecked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colIndicator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSeverity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSoftwareType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sspLockedRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.includedUpdateRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sspLockedRepositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.includedUpdateRepositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(2, 2);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.sspLockedRepositoryItemCheckEdit,
            this.repositoryItemCheckEdit,
            this.repositoryItemMemoEdit,
            this.includedUpdateRepositoryItemCheckEdit,
            this.repositoryItemPictureEdit1});
            this.gridControl.Size = new System.Drawing.Size(461, 250);
            this.gridControl.TabIndex = 0;
            this.gridControl.ToolTipController = this.gridToolTipController;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControl.Resize += new System.EventHandler(this.gridControl1_Resize);
            // 
            // gridView
            // 
            this.gridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.gridView.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.gridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridView.Appearance.GroupRow.BackColor = System.Drawing.Color.White;
            this.gridView.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.gridView.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridView.Appearance.GroupRow.Options.UseFont = true;
            this.gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colChecked,
            this.colTitle,
            this.colIndicator,
            this.colIcon,
            this.colSize,
            this.colSeverity,
            this.colSoftwareType});
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView.GridControl = this.gridControl;
            this.gridView.GroupCount = 2;
            this.gridView.GroupFormat = "[#image]{1} {2}";
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView.OptionsView.RowAutoHeight = true;
            this.gridView.OptionsView.ShowColumnHeaders = false;
            this.gridView.OptionsView.ShowDetailButtons = false;
            this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorzLines = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.OptionsView.ShowVertLines = false;
            this.gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSeverity, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSoftwareType, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridView1_CustomDrawGroupRow);
            this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanged);
            this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView1_CustomRowCellEdit);
            this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
            this.gridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gridView1_CustomColumnSort);
            this.gridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseDown);
            this.gridView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.GridView_KeyPress);
            // 
            // colChecked
            // 
            this.colChecked.Caption = "Update Checked";
            this.colChecked.ColumnEdit = this.repositoryItemCheckEdit;
            this.colChecked.FieldName = "Checked";
            this.colChecked.Name = "colChecked";
            this.colChecked.OptionsColumn.FixedWidth = true;
            this.colChecked.OptionsColumn.ShowCaption = false;
            this.colChecked.Visible = true;
            this.colChecked.VisibleIndex = 0;
            this.colChecked.Width = 56;
            // 
            // repositoryItemCheckEdit
            // 
            this.repositoryItemCheckEdit.AutoHeight = false;
            this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
            // 
            // colTitle
            // 
            this.colTitle.AppearanceCell.Options.UseTextOptions = true;
            this.colTitle.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colTitle.Caption = "Update Title";
            this.colTitle.ColumnEdit = this.repositoryItemMemoEdit;
            this.colTitle.FieldName = "DisplayTitle";
            this.colTitle.Name = "colTitle";
            this.colTitle.OptionsColumn.AllowEdit = false;
            this.colTitle.OptionsColumn.ReadOnly = true;
            this.colTitle.OptionsColumn.ShowCaption = false;
            this.colTitle.Visible = true;
            this.colTitle.VisibleIndex = 1;
            this.colTitle.Width = 181;
            // 
            // repositoryItemMemoEdit
            // 
            this.repositoryItemMemoEdit.Name = "repositoryItemMemoEdit";
            // 
            // colIndicator
            // 
            this.colIndicator.AppearanceCell.Options.UseTextOptions = true;
            this.colIndicator.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colIndicator.Caption = "Status Indicator";
            this.colIndicator.FieldName = "StatusIndicator";
            this.colIndicator.MaxWidth = 125;
            this.colIndicator.MinWidth = 75;
            this.colIndicator.Name = "colIndicator";
            this.colIndicator.OptionsColumn.AllowEdit = false;
            this.colIndicator.OptionsColumn.ReadOnly = true;
            this.colIndicator.OptionsColumn.ShowCaption = false;
            this.colIndicator.Visible = true;
            this.colIndicator.VisibleIndex = 2;
            this.colIndicator.Width = 84;
            // 
            // colIcon
            // 
            this.colIcon.Caption = "Severity Icon";
            this.colIcon.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colIcon.FieldName = "SeverityIcon";
            this.colIcon.MaxWidth = 20;
            this.colIcon.Name = "colIcon";
            this.colIcon.OptionsColumn.AllowEdit = false;
            this.colIcon.OptionsColumn.FixedWidth = true;
            this.colIcon.OptionsColumn.ReadOnly = true;
            this.colIcon.OptionsColumn.ShowCaption = false;
            this.colIcon.Visible = true;
            this.colIcon.VisibleIndex = 3;
            this.colIcon.Width = 20;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.InitialImage = null;
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.NullText = " ";
            this.repositoryItemPictureEdit1.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            // 
            // colSize
            // 
            this.colSize.AppearanceCell.Options.UseTextOptions = true;
            this.colSize.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colSize.Caption = "Update Size";
            this.colSize.FieldName = "DisplaySize";
            this.colSize.MaxWidth = 125;
            this.colSize.MinWidth = 75;
            this.colSize.Name = "colSize";
            this.colSize.OptionsColumn.AllowEdit = false;
            this.colSize.OptionsColumn.ReadOnly = true;
            this.colSize.OptionsColumn.ShowCaption = false;
            this.colSize.Visible = true;
            this.colSize.VisibleIndex = 4;
            this.colSize.Width = 100;
            // 
            // colSeverity
            // 
            this.colSeverity.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.colSeverity.AppearanceHeader.Options.UseFont = true;
            this.colSeverity.Caption = "Update Severity";
            this.colSeverity.FieldName = "Severity";
            this.colSeverity.Name = "colSeverity";
            this.colSeverity.OptionsColumn.AllowFocus = false;
            this.colSeverity.OptionsColumn.ShowCaption = false;
            this.colSeverity.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colSoftwareType
            // 
            this.colSoftwareType.Caption = "Software Type";
            this.colSoftwareType.FieldName = "SoftwareType";
            this.colSoftwareType.Name = "colSoftwareType";
            this.colSoftwareType.OptionsColumn.AllowFocus = false;
            this.colSoftwareType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // sspLockedRepositoryItemCheckEdit
            // 
            this.sspLockedRepositoryItemCheckEdit.AutoHeight = false;
            this.sspLockedRepositoryItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.sspLockedRepositoryItemCheckEdit.Name = "sspLockedRepositoryItemCheckEdit";
            this.sspLockedRepositoryItemCheckEdit.PictureChecked = Resources.LockIcon;
            this.sspLockedRepositoryItemCheckEdit.PictureGrayed = Resources.LockIcon;
            this.sspLockedRepositoryItemCheckEdit.PictureUnchecked = Resources.LockIcon;
            this.sspLockedRepositoryItemCheckEdit.ReadOnly = true;
            // 
            // includedUpdateRepositoryItemCheckEdit
            // 
            this.includedUpdateRepositoryItemCheckEdit.AutoHeight = false;
            this.includedUpdateRepositoryItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.includedUpdateRepositoryItemCheckEdit.Name = "includedUpdateRepositoryItemCheckEdit";
            this.includedUpdateRepositoryItemCheckEdit.ReadOnly = true;
            // 
            // gridToolTipController
            // 
            this.gridToolTipController.AutoPopDelay = 60000;
            this.gridToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.gridToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.GridToolTipController_GetActiveObjectInfo);
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl1.Appearance.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Appearance.Options.UseBorderColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl1.Controls.Add(this.gridControl);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(465, 254);
            this.panelControl1.TabIndex = 1;
            // 
            // UsXtraGridView
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "UsXtraGridView";
            this.Size = new System.Drawing.Size(465, 254);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sspLockedRepositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.includedUpdateRepositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Delegate declaration for methods capable of determining whether a particular
        /// update should have a given check state changed.
        /// </summary>
        /// <param name="update">The update to test a criterion on.</param>
        public delegate bool CanChangeState(DisplayUpdate update);
    }
}
