/*
 * Runs the main update-service window as the view half of a presenter pair: user actions from the
 * menus and buttons are passed to the presenter, and the presenter drives the screen back through
 * the public methods. The body is a three-row table holding a notification banner (row 0), a
 * progress panel (row 1) and the update grid (row 2). The Show and Hide methods switch views by
 * collapsing rows to zero height or letting a row fill the panel. The Shown handler starts the
 * first check or download. Closing asks for confirmation during a download, then saves the layout
 * and hands cleanup to the presenter. Help, URL, options and access-mode services are resolved
 * from StructureMap's ObjectFactory when they are used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Resources;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;
using StructureMap;

using TELRAVIK;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateView.Controls;
using TELRAVIK.UpdateWizard.UpdateView.ListOfUpdatesViews.GridControl;
using TELRAVIK.UpdateWizard.UpdatePresentation;

namespace TELRAVIK.UpdateWizard.UpdateView
{
	//=============================================================================
	[PluggableAttribute("Default")]
	/// <summary>
	/// Controls the update service window GUI and interacts with the presenter
	/// </summary>
	public class UpdateServiceWindow : DevExpress.XtraEditors.XtraForm, TELRAVIK.UpdateWizard.UpdatePresentation.IUpdateServiceView
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="presenter">The UpdateServiceWindow's presenter</param>
		public UpdateServiceWindow(IUpdateServicePresenter presenter)
		{
			// The presenter is stored and told about this view before any control exists, so the
			// presenter must not touch controls from its View setter.
			this.presenter = presenter;
			presenter.View = this;

			InitializeComponent();
			Localize();

			// Subscribe only after InitializeComponent, because the designer code sets
			// OnButtonClick to null and would drop an earlier subscription.
			this.usXtraNotificationControl.OnButtonClick += new UserNotificationClick(this.OnNotificationClick);
			// Start with all three body rows collapsed; nothing shows until the Shown handler or
			// the presenter picks a view.
			this.HideUserNotification();
			this.HideProgressView();
			this.HideListOfUpdates();

			// add UAC shield to Preferences
			if( OSUtils.IsVistaOrLater() && !OSUtils.IsElevated())
			{
				// On Vista or later without elevation, the Preferences item gets the shield glyph.
				this.preferencesBarButtonItem.Glyph = UIUtils.GetShieldIcon();
			}
		}

		#region Localize
		/// <summary>
		/// Localize
		/// </summary>
		private void Localize()
		{
			// The general localizer runs first, then the menu captions are set explicitly from
			// resources, replacing the English captions from the designer.
			Localizer.Localize(this);
            this.fileBarSubItem.Caption = Properties.Resources.Control_fileBarSubItem;
            this.checkForUpdatesBarButtonItem.Caption = Properties.Resources.Control_checkForUpdatesBarButtonItem;
            this.preferencesBarButtonItem.Caption = Properties.Resources.Control_preferencesBarButtonItem;
            this.exitBarButtonItem.Caption = Properties.Resources.Control_exitBarButtonItem;
            this.editBarSubItem.Caption = Properties.Resources.Control_editBarSubItem;
            this.selectAllCriticalBarButtonItem.Caption = Properties.Resources.Control_selectAllCriticalBarButtonItem;
            this.selectNoneBarButtonItem.Caption = Properties.Resources.Control_selectNoneBarButtonItem;
            this.exportListBarButtonItem.Caption = Properties.Resources.Control_exportListBarButtonItem;
            this.showHiddenUpdatesBarCheckItem.Caption = Properties.Resources.Control_showHiddenUpdatesBarCheckItem;
            this.helpBarSubItem.Caption = Properties.Resources.Control_helpBarSubItem;
            this.helpContentsBarButtonItem.Caption = Properties.Resources.Control_helpContentsBarButtonItem;
            this.privacyPolicyBarButtonItem.Caption = Properties.Resources.Control_privacyPolicyBarButtonItem;
            this.aboutBarButtonItem.Caption = Properties.Resources.Control_aboutBarButtonItem;
            this.driversAndUpdatesBarButtonItem.Caption = Properties.Resources.Control_driversAndUpdatesBarButtonItem;
		}
		#endregion

		// respond to user notification button clicks
		#region OnNotificationClick
        private void OnNotificationClick(object sender)
		{
			// The banner button's meaning depends on which notification ShowSelfUpdateAvailable or
			// DisplayConnectionError last stored; any other notification type does nothing.
			switch(this.currentNotification)
			{
				case UserNotificationType.SelfUpdateRequired:
				case UserNotificationType.SelfUpdateAvailable:
					this.presenter.UpdateUpdateService();
					return;

				case UserNotificationType.ErrorMessage:
					this.presenter.CheckForUpdatesPressed();
					return;

				default:
					break;
			}
		}
		#endregion			
		
        private void installButton_Click(object sender, EventArgs e)
        {
            this.presenter.InstallPressed();			
        }


        public void DisplayPrivacyPolicy()
        {
            this.DisplayHelp("US_Privacy.html");
        }


        public void EnableUIElements(UIElements elements)
        {
            // Elevation gates only the install button, status label, export and selection items.
            // For example, StartInstall without Elevation still hides the install button, while
            // Check for Updates, Show Hidden Updates and Preferences ignore the flag.
            bool isElevated = 0 != (elements & UIElements.Elevation); // Determines if we have 'shield elevation' ability

            //Start Update
            this.installButton.Visible = isElevated && ((UIElements.StartInstall & elements) != UIElements.None );

            this.selectedItemStatusLabel.Visible = isElevated && ((UIElements.SelectedItems & elements) != UIElements.None);
            this.exportListBarButtonItem.Enabled = isElevated && (UIElements.ExportList & elements) != UIElements.None;

            this.selectAllCriticalBarButtonItem.Enabled = isElevated && (UIElements.SelectAllCritical & elements) != UIElements.None;
            this.selectNoneBarButtonItem.Enabled = isElevated && (UIElements.SelectNone & elements) != UIElements.None;
            this.checkForUpdatesBarButtonItem.Enabled = (UIElements.CheckForUpdates & elements) != UIElements.None;
            this.showHiddenUpdatesBarCheckItem.Enabled = (UIElements.ShowHiddenUpdates & elements) != UIElements.None;

            this.preferencesBarButtonItem.Enabled = (UIElements.Preferences & elements) != UIElements.None;
        }

        public void SetUIEnabled(bool enable)
        {
            // Only the form's direct children are switched; nested controls follow their parent's
            // Enabled state.
            foreach (Control c in this.Controls)
            {
                c.Enabled = enable;
            }
        }

        public void SetStatusLabel(int count, ulong size)
        {
            // The shield icon is reapplied on every call; the field is passed by ref so the helper
            // can act on the button itself.
            ResourceUtils.SetShieldIcon(ref this.installButton);

            // When the access mode is off, the button keeps its current state, which starts
            // disabled from the designer.
            if (ObjectFactory.GetInstance<IUpdateServiceAccessMode>().IsEnabled())
            {
                this.installButton.Enabled = (count > 0);
            }

            // The text depends on count and size together. For example, count 3 with size 0 uses
            // the multiple-items no-size text with 3, and count 0 or a negative count reaches the
            // final else branch.
            if (count == 1 && size == 0)
            {
                this.selectedItemStatusLabel.Text = string.Format(TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.SingleItemSelectedNoSizeStatus);
            }
            else if (count == 1 && size > 0)
            {
                this.selectedItemStatusLabel.Text = string.Format(TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.SingleItemSelectedStatus, StringUtils.BytesToFormattedString(size));
            }
            else if (count > 1 && size == 0)
            {
                this.selectedItemStatusLabel.Text = string.Format(TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.MultipleItemsSelectedNoSizeStatus, count);
            }
            else if (count > 1 && size > 0)
            {
                this.selectedItemStatusLabel.Text = string.Format(TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.MultipleItemsSelectedStatus, count, StringUtils.BytesToFormattedString(size));
            }
            else
            {
                this.selectedItemStatusLabel.Text = TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.NoItemsSelectedStatus;
            }

        }

        public void DisplayHelp(string page)
        {
            // launch browser to point to location on disk
            IHelpLauncher helpLauncher = ObjectFactory.GetInstance<IHelpLauncher>();
            // A null page opens the launcher's default help; any other value names a page.
            if (page != null)
            {
                helpLauncher.LaunchHelp(this, page);
            }
            else
            {
                helpLauncher.LaunchHelp(this);
            }
        }

		public void DisplayOptionsDialog()
		{
			// display OptionsDialog
			try
			{
				// The using block disposes the dialog after it closes; an exception while building
				// or showing it is reported with a warning box instead.
				using( UpdateOptionsDialog dlg = new UpdateOptionsDialog( ObjectFactory.GetInstance<IUpdateOptions>() ))
				{
					dlg.ShowDialog();
				}
			}
			catch (Exception)
			{
				MessageBox.Show(TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.Warning_launchOptionsDialog, TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.UpdateServiceDialogTitle, MessageBoxButtons.OK);
			}
		}

		public void DisplayAboutBox(System.DateTime lastUpdateDate, System.DateTime lastInstallDate)
		{
			// Any exception from the about box is caught and dropped, so the box simply does not
			// appear.
			try
			{
				using (UpdateServiceAboutBox usab = new UpdateServiceAboutBox())
				{
					usab.LastUpdateDate = lastUpdateDate;
					usab.LastInstallDate = lastInstallDate;
					usab.ShowDialog();
				}
			}
			catch (Exception)
			{
			}
		}

		public void LaunchDriversAndUpdatesWebpage()
		{
			IUrlLauncher urlLauncher = ObjectFactory.GetInstance<IUrlLauncher>();
			urlLauncher.LaunchUrl(Properties.Resources.DriversAndUpdatesUrl);
		}

		public TELRAVIK.UpdateWizard.UpdatePresentation.IUpdateServicePresenter Presenter
		{
			get
			{
				return this.presenter;
			}
		}

		public void HideUpdateService()
		{
			// The field is non-null only while FormClosing shows its modal dialog. Setting No ends
			// that modal loop, so the pending close is cancelled and the window is hidden instead.
			if (this.confirmExitDialog != null)
			{
				this.confirmExitDialog.DialogResult = DialogResult.No;
				this.confirmExitDialog.Hide();
			}
			this.Hide();
		}

		public void ShowUpdateService()
		{
			this.Show();
		}

		/// <summary>
		/// Explicit interface member: a Close from the presenter goes through Form.Close, so the
		/// FormClosing confirmation and the FormClosed cleanup still run.
		/// </summary>
		void TELRAVIK.UpdateWizard.UpdatePresentation.IUpdateServiceView.Close()
		{
			base.Close();
		}

		//=============================================================================
		/// <summary>
		/// Event handler for the Form Shown event. We display the initial application window, then
		/// check for updates.
		/// </summary>
		/// <param name="sender">The object that sent the event</param>
		/// <param name="e">Event arguments</param>
		private void UpdateServiceWindow_Shown(object sender, EventArgs e)
		{
			// The splash screen is hidden only once the real window is on screen.
			FrmSplashScreen.HideSplashScreen();

			Activate(); // bring window to front

			// AutoUpdate skips the check and starts downloading at once. Otherwise a check always
			// starts, and when the launch location set through SetLaunchLocation is OptionsPage,
			// the options dialog follows it.
			if ( this.presenter.AutoUpdate )
			{
				presenter.StartDownloading();
			}
			else
			{
				if (this.initialLocation.HasValue)
				{
					presenter.CheckForUpdatesPressed();
					if (this.initialLocation.Value == RelaunchLocation.OptionsPage )
					{
						presenter.DisplayOptionsDialog();
					}
				}
				else
				{
					presenter.CheckForUpdatesPressed();
				}
			}
		}
		
		public void HideProgressView()
		{
			// Collapsing the row to an absolute height of 0 frees its space for the other rows.
			this.usXtraProgressControl.Visible = false;
			this.tableLayoutPanel1.RowStyles[1].SizeType = SizeType.Absolute;
			this.tableLayoutPanel1.RowStyles[1].Height = 0;
		}

		public void ShowProgressView(bool marquee)
		{
			// The other two rows are collapsed first, so the 100 percent progress row fills the
			// panel. Marquee suits work of unknown length.
			this.HideUserNotification();
			this.HideListOfUpdates();

			this.usXtraProgressControl.Visible = true;
			this.tableLayoutPanel1.RowStyles[1].SizeType = SizeType.Percent;
			this.tableLayoutPanel1.RowStyles[1].Height = 100.0f;
			this.usXtraProgressControl.Style = marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
		}

		public void UpdateProgressText(string text)
		{
			usXtraProgressControl.ProgressText = text;
		}

		public void UpdateProgressText(ProgressStatus text)
		{
			// Statuses without a case leave the text empty, which clears the progress text.
			string textToDisplay = string.Empty;
			switch(text)
			{
				case ProgressStatus.CheckingForUpdates:
				{
					textToDisplay = TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.CheckingForUpdates_CheckingWeb;
					break;
				}
				case ProgressStatus.GatheringSystemInformation:
				{
					textToDisplay = TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.CheckingForUpdates_CollectingInformation;
					break;
				}
				case ProgressStatus.ProcessingResults:
				{
					textToDisplay = TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.CheckingForUpdates_ProcessingResults;
					break;
				}
				case ProgressStatus.Downloading:
				{
					textToDisplay = TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.Downloading_Initializing;
					break;
				}	 
				case ProgressStatus.CheckingForNotifications:
					{
						textToDisplay = TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.CheckingForNotifications;
						break;
					}	 
			}
			this.UpdateProgressText(textToDisplay);
		}

		public void SelectAllCriticalUpdates()
		{
			this.usXtraGridPage.SelectAllCritical();
		}

		public void SelectNoUpdates()
		{
			this.usXtraGridPage.SelectNone();
		}

		public void ShowSelfUpdateAvailable(bool required)
		{
			// A required update and an available update both send a banner click to
			// UpdateUpdateService; only the banner text differs.
			this.currentNotification = required ? UserNotificationType.SelfUpdateRequired : UserNotificationType.SelfUpdateAvailable;
			usXtraNotificationControl.SetNotificationToDisplay(this.currentNotification);
			this.HideProgressView();
			this.ShowUserNotification();
		}

        private void UpdateUpdateService( object sender )
        {
            presenter.UpdateUpdateService();
        }

		public void RefreshListOfUpdates()
		{
			// The grid data is reloaded before the grid is shown, so it does not show stale rows.
			this.usXtraGridPage.Presenter.RefreshListOfUpdates();
            this.ShowListOfUpdates();
		}

		public void ShowListOfUpdates()
		{
			this.HideProgressView();

			this.usXtraGridPage.Visible = true;
			this.tableLayoutPanel1.RowStyles[2].SizeType = SizeType.Percent;
			// With rows 0 and 1 collapsed to 0, the grid row takes all the space.
			this.tableLayoutPanel1.RowStyles[2].Height = 100; // 100% - 0% == fill the rest

			// The grid presenter's visibility flag is kept in step with the control.
			this.usXtraGridPage.Presenter.ListOfUpdatesVisible = true;
		}

		public void HideListOfUpdates()
		{
			this.tableLayoutPanel1.RowStyles[2].SizeType = SizeType.Absolute;
			this.tableLayoutPanel1.RowStyles[2].Height = 0.0f;
			this.usXtraGridPage.Visible = false;

			this.usXtraGridPage.Presenter.ListOfUpdatesVisible = false;
		}

		public void ShowUserNotification()
		{
			// An AutoSize row takes the banner's own height, which the designer sets to at least
			// 30 pixels.
			this.tableLayoutPanel1.RowStyles[0].SizeType = SizeType.AutoSize;
			this.usXtraNotificationControl.Visible = true;
		}

		public void HideUserNotification()
		{
			this.tableLayoutPanel1.RowStyles[0].SizeType = SizeType.Absolute;
			this.tableLayoutPanel1.RowStyles[0].Height = 0.0f;
			this.usXtraNotificationControl.Visible = false;
		}

		public void SetTotalProgress(int max, int value)
		{
		}

		public void SetCurrentProgress(int max, int value)
		{
			// A value is shown only in continuous style, so a marquee bar is switched back before
			// progress is set.
			if (this.usXtraProgressControl.Style != ProgressBarStyle.Continuous)
			{
				this.usXtraProgressControl.Style = ProgressBarStyle.Continuous;
			}

			this.usXtraProgressControl.SetProgress(max, value);
		}

		public void SetOverallLabelDownloading(int current, int overall, System.TimeSpan currentTime)
		{
			// The parts are not zero-padded; 1 hour, 5 minutes and 7 seconds show as 1:5:7.
			string timeString = string.Format("{0}:{1}:{2}",currentTime.Hours,currentTime.Minutes,currentTime.Seconds);
			this.UpdateProgressText(string.Format(TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.OverallDownloadStatus, current, overall,timeString));
		}

		public void SetOverallLabelDownloading(int current, int overall)
		{
			this.UpdateProgressText(string.Format(TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.OverallDownloadStatusNoTime, current, overall));
		}

		public void SetCurrentLabelDownloading(string name, ulong sizeDownloaded, ulong sizeTotal)
		{
			this.UpdateProgressText(string.Format(TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.CurrentDownloadStatus, 
				name, StringUtils.BytesToFormattedString(sizeDownloaded), StringUtils.BytesToFormattedString(sizeTotal)));
		}

		public void SetOverallLabelUncompressing()
		{
			this.UpdateProgressText(TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.OverallUncompressStatus);
		}

		public void SetCurrentLabelUncompressing(int current, int total)
		{
			this.UpdateProgressText(string.Format(TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.CurrentUncompressingStatus, current, total));
		}

		public void SetCurrentProgressContinuous()
		{
			// The next SetCurrentProgress call switches the bar back to continuous.
			this.usXtraProgressControl.Style = ProgressBarStyle.Marquee;
		}

		public void DisplayConnectionError(ErrorType errorType)
		{
			// Both other views are collapsed so only the error banner shows; its button then
			// starts a new check through OnNotificationClick.
			this.HideListOfUpdates();
			this.HideProgressView();

			// update notification area
			this.currentNotification = UserNotificationType.ErrorMessage;
			usXtraNotificationControl.SetNotificationToDisplay(this.currentNotification);

			this.ShowUserNotification();
		}

		// handle menu items
		#region menu item handlers

		private void exitBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Goes through FormClosing, so a running download still asks for confirmation.
			this.Close();
		}

		private void preferencesBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
            presenter.DisplayOptionsDialog();
		}

		private void checkForUpdatesBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
		    presenter.CheckForUpdatesPressed();
		}

		private void showHiddenUpdatesBarCheckItem_CheckedChanged(Object sender, ItemClickEventArgs e)
		{
			// The new checked state is passed as the show-hidden flag.
			presenter.RefreshListOfUpdates( ((BarCheckItem)e.Item).Checked );
		}

		private void selectNoneBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
            presenter.SelectNonePressed();
		}

		private void selectAllCriticalBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
            presenter.SelectAllCriticalPressed();
		}

		private void exportListBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
            presenter.SaveUpdatesPressed();
		}

		private void driversAndUpdatesBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
		    presenter.LaunchDriversAndUpdatesWebpage();
		}

		private void aboutBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
            this.presenter.DisplayAboutBox();
		}

		private void privacyPolicyBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
            presenter.DisplayPrivacyPolicy();
		}

		private void helpContentsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
		    presenter.HelpPressed();
		}
		#endregion

		#region Save and recall UI layout

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The layout is restored after the base load and before the window is first shown, so
			// it opens at the saved place.
			this.RestoreWindowLayout();
		}

		//=============================================================================
		private void UpdateServiceWindow_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The layout is saved first, while the form still has its bounds; it is then hidden
			// before the presenter's cleanup and report.
			this.SaveWindowLayout();
			this.Hide();
			presenter.CleanUp();
			presenter.SubmitReport(false);
		}

		public void RestoreWindowLayout()
		{
			Rectangle previousWindowBounds;
			Boolean maximized;
			this.presenter.GetWindowLayout(out previousWindowBounds, out maximized);

			// make sure this window is not off-screen ( this could happen if we were previously 
			// on a dual screen station and were then restarted on a single screen station
			Rectangle windowAdjusted = previousWindowBounds;
			// The test rectangle shrinks by 50 pixels on each side, so at least part of the
			// window's inner area must be on a screen. For example, bounds (0,0,400,300) become
			// (50,50,300,200). If no screen meets it, the designer bounds are kept.
			windowAdjusted.Inflate(-50, -50);
			foreach (Screen screen in Screen.AllScreens)
			{
				if (screen.Bounds.IntersectsWith(windowAdjusted))
				{
					this.Bounds = previousWindowBounds;
					break;
				}
			}

			// The maximized state is applied whether or not the saved bounds were used.
			this.WindowState = maximized ? FormWindowState.Maximized : FormWindowState.Normal;
		}

		public void SaveWindowLayout()
		{
			// if window is normal, save its bounds, otherwise, save restored bounds
			// ( if window is minimized, we just lose layout info )
			Rectangle bounds = (this.WindowState == FormWindowState.Normal) ? this.Bounds : this.RestoreBounds;
			// RestoreBounds keeps the normal-state size and place of a maximized window, so a
			// restore later returns to them.
			Boolean maximized = this.WindowState == FormWindowState.Maximized;
			presenter.SetWindowLayout(bounds, maximized);
		}

		public void SetLaunchLocation(RelaunchLocation location)
		{
			this.initialLocation = location;
		}

		//=============================================================================		
		#endregion

		//=============================================================================
		private void UpdateServiceWindow_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The null check stops a second close request from opening another dialog while one is
			// up. Only a No answer cancels the close, including a No set by HideUpdateService.
			if (this.presenter.IsDownloading() && this.confirmExitDialog == null)
			{
				this.confirmExitDialog = new ConfirmExitDialog(Properties.Resources.ConfirmExitWhileDownloading, Properties.Resources.UpdateServiceDialogTitle);
				DialogResult dr = this.confirmExitDialog.ShowDialog(this);
				// The dialog is disposed and the field cleared before the result is checked, so
				// HideUpdateService never sees a disposed dialog.
				confirmExitDialog.Dispose();
				this.confirmExitDialog = null;
				if (dr == DialogResult.No)
				{
					e.Cancel = true;
				}
			}
		}

		private void tableLayoutPanel1_SizeChanged(object sender, EventArgs e)
		{
			// The table lays itself out again whenever it is resized, so the row sizes follow the
			// window.
			this.tableLayoutPanel1.PerformLayout();
		}

		#region main form fields
		/// <summary>
		/// Stays null until SetLaunchLocation is called; the Shown handler reads it.
		/// </summary>
		private Nullable<RelaunchLocation> initialLocation;
		IUpdateServicePresenter presenter;
		/// <summary>
		/// Set together with the banner contents so that OnNotificationClick knows what the button
		/// means.
		/// </summary>
		UserNotificationType currentNotification;
		/// <summary>
		/// Non-null only while the exit confirmation is open.
		/// </summary>
		private ConfirmExitDialog confirmExitDialog;
		#endregion

		#region designer fields

		/// <summary>
		/// Owns the look-and-feel and bar manager components, which Dispose releases.
		/// </summary>
		private IContainer components;
        private DevExpress.XtraEditors.SimpleButton installButton;
        private SaveFileDialog savePDFDialog;
        private PictureBox pictureBox_ni_logo;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl selectedItemStatusLabel;
        private BarManager barManager1;
        private Bar bar2;
        private BarSubItem fileBarSubItem;
        private BarSubItem editBarSubItem;
        private BarSubItem helpBarSubItem;
        private BarButtonItem helpContentsBarButtonItem;
        private BarButtonItem privacyPolicyBarButtonItem;
        private BarButtonItem aboutBarButtonItem;
        private BarButtonItem driversAndUpdatesBarButtonItem;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem checkForUpdatesBarButtonItem;
        private BarButtonItem preferencesBarButtonItem;
		private BarButtonItem exitBarButtonItem;
		private BarButtonItem exportListBarButtonItem;
		private BarButtonItem selectAllCriticalBarButtonItem;
		private BarButtonItem selectNoneBarButtonItem;
		private BarCheckItem showHiddenUpdatesBarCheckItem;
		private TableLayoutPanel tableLayoutPanel1;
		private UsXtraGridPage usXtraGridPage;
		private UsXtraProgressControl usXtraProgressControl;
		private UsXtraNotificationControl usXtraNotificationControl;
		private TableLayoutPanel tableLayoutPanel2;

		#endregion

		#region designer code

		protected override void Dispose(bool disposing)
		{
			// The components are released only on an explicit dispose, not during finalization.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The row order of tableLayoutPanel1 (banner 0, progress 1, grid 2) is
		/// the one the Show and Hide methods index by number, and the bar manager builds the File,
		/// Edit and Help menus whose handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(UpdateServiceWindow));
			this.installButton = new DevExpress.XtraEditors.SimpleButton();
			this.selectedItemStatusLabel = new DevExpress.XtraEditors.LabelControl();
			this.pictureBox_ni_logo = new PictureBox();
			this.savePDFDialog = new SaveFileDialog();
			this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.usXtraGridPage = new UsXtraGridPage();
			this.usXtraProgressControl = new UsXtraProgressControl();
			this.usXtraNotificationControl = new UsXtraNotificationControl();
			this.barManager1 = new BarManager(this.components);
			this.bar2 = new Bar();
			this.fileBarSubItem = new BarSubItem();
			this.checkForUpdatesBarButtonItem = new BarButtonItem();
			this.preferencesBarButtonItem = new BarButtonItem();
			this.exitBarButtonItem = new BarButtonItem();
			this.editBarSubItem = new BarSubItem();
			this.exportListBarButtonItem = new BarButtonItem();
			this.selectAllCriticalBarButtonItem = new BarButtonItem();
			this.selectNoneBarButtonItem = new BarButtonItem();
			this.showHiddenUpdatesBarCheckItem = new BarCheckItem();
			this.helpBarSubItem = new BarSubItem();
			this.helpContentsBarButtonItem = new BarButtonItem();
			this.privacyPolicyBarButtonItem = new BarButtonItem();
			this.aboutBarButtonItem = new BarButtonItem();
			this.driversAndUpdatesBarButtonItem = new BarButtonItem();
			this.barDockControlTop = new BarDockControl();
			this.barDockControlBottom = new BarDockControl();
			this.barDockControlLeft = new BarDockControl();
			this.barDockControlRight = new BarDockControl();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			((ISupportInitialize)(this.pictureBox_ni_logo)).BeginInit();
			((ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((ISupportInitialize)(this.barManager1)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// installButton
			// 
			this.installButton.Enabled = false;
			this.installButton.ImeMode = ImeMode.NoControl;
			this.installButton.Location = new Point(586, 14);
			this.installButton.MinimumSize = new Size(75, 0);
			this.installButton.Name = "installButton";
			this.installButton.Padding = new Padding(5, 0, 5, 0);
			this.installButton.Size = new Size(90, 23);
			this.installButton.TabIndex = 1;
			this.installButton.Text = "Install";
			this.installButton.Visible = false;
			this.installButton.Click += new EventHandler(this.installButton_Click);
			// 
			// selectedItemStatusLabel
			// 
			this.selectedItemStatusLabel.AllowHtmlString = true;
			this.selectedItemStatusLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.selectedItemStatusLabel.Appearance.TextOptions.VAlignment = VertAlignment.Center;
			this.selectedItemStatusLabel.AutoSizeMode = LabelAutoSizeMode.None;
			this.selectedItemStatusLabel.Dock = DockStyle.Fill;
			this.selectedItemStatusLabel.Location = new Point(140, 14);
			this.selectedItemStatusLabel.MinimumSize = new Size(0, 22);
			this.selectedItemStatusLabel.Name = "selectedItemStatusLabel";
			this.selectedItemStatusLabel.Padding = new Padding(0, 0, 5, 0);
			this.selectedItemStatusLabel.Size = new Size(440, 23);
			this.selectedItemStatusLabel.TabIndex = 10;
			// 
			// pictureBox_ni_logo
			// 
			this.pictureBox_ni_logo.BackgroundImageLayout = ImageLayout.None;
			this.pictureBox_ni_logo.Image = TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.ni_logo;
			this.pictureBox_ni_logo.Location = new Point(3, 3);
			this.pictureBox_ni_logo.Name = "pictureBox_ni_logo";
			this.tableLayoutPanel2.SetRowSpan(this.pictureBox_ni_logo, 3);
			this.pictureBox_ni_logo.Size = new Size(131, 42);
			this.pictureBox_ni_logo.SizeMode = PictureBoxSizeMode.CenterImage;
			this.pictureBox_ni_logo.TabIndex = 1;
			this.pictureBox_ni_logo.TabStop = false;
			// 
			// savePDFDialog
			// 
			this.savePDFDialog.Filter = "PDF Document|*.pdf";
			// 
			// defaultLookAndFeel1
			// 
			this.defaultLookAndFeel1.LookAndFeel.SkinName = "Blue";
			// 
			// panelControl1
			// 
			this.panelControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panelControl1.BorderStyle = BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.tableLayoutPanel1);
			this.panelControl1.Location = new Point(0, 27);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new Size(684, 427);
			this.panelControl1.TabIndex = 20;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.usXtraGridPage, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.usXtraProgressControl, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.usXtraNotificationControl, 0, 0);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel1.Size = new Size(684, 427);
			this.tableLayoutPanel1.TabIndex = 20;
			this.tableLayoutPanel1.SizeChanged += new EventHandler(this.tableLayoutPanel1_SizeChanged);
			// 
			// usXtraGridPage
			// 
			this.usXtraGridPage.Appearance.BackColor = Color.Transparent;
			this.usXtraGridPage.Appearance.Options.UseBackColor = true;
			this.usXtraGridPage.Dock = DockStyle.Fill;
			this.usXtraGridPage.ListOfUpdatesVisible = true;
			this.usXtraGridPage.Location = new Point(3, 234);
			this.usXtraGridPage.Name = "usXtraGridPage";
			this.usXtraGridPage.Size = new Size(678, 190);
			this.usXtraGridPage.TabIndex = 0;
			// 
			// usXtraProgressControl
			// 
			this.usXtraProgressControl.Dock = DockStyle.Fill;
			this.usXtraProgressControl.Location = new Point(3, 39);
			this.usXtraProgressControl.Name = "usXtraProgressControl";
			this.usXtraProgressControl.ProgressText = "[PROGRESS_TEXT]";
			this.usXtraProgressControl.Size = new Size(678, 189);
			this.usXtraProgressControl.Style = ProgressBarStyle.Marquee;
			this.usXtraProgressControl.TabIndex = 1;
			// 
			// usXtraNotificationControl
			// 
			this.usXtraNotificationControl.AutoSize = true;
			this.usXtraNotificationControl.Dock = DockStyle.Fill;
			this.usXtraNotificationControl.Location = new Point(3, 3);
			this.usXtraNotificationControl.MinimumSize = new Size(0, 30);
			this.usXtraNotificationControl.Name = "usXtraNotificationControl";
			this.usXtraNotificationControl.OnButtonClick = null;
			this.usXtraNotificationControl.Size = new Size(678, 30);
			this.usXtraNotificationControl.TabIndex = 2;
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowMoveBarOnToolbar = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.AllowShowToolbarsPopup = false;
			this.barManager1.Bars.AddRange(new Bar[] {
				this.bar2});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new BarItem[] {
				this.fileBarSubItem,
				this.editBarSubItem,
				this.helpBarSubItem,
				this.helpContentsBarButtonItem,
				this.privacyPolicyBarButtonItem,
				this.aboutBarButtonItem,
				this.driversAndUpdatesBarButtonItem,
				this.exportListBarButtonItem,
				this.selectAllCriticalBarButtonItem,
				this.selectNoneBarButtonItem,
				this.showHiddenUpdatesBarCheckItem,
				this.checkForUpdatesBarButtonItem,
				this.preferencesBarButtonItem,
				this.exitBarButtonItem});
			this.barManager1.MainMenu = this.bar2;
			this.barManager1.MaxItemId = 15;
			this.barManager1.ShowFullMenus = true;
			// 
			// bar2
			// 
			this.bar2.BarName = "Main menu";
			this.bar2.CanDockStyle = BarCanDockStyle.Top;
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = BarDockStyle.Top;
			this.bar2.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.fileBarSubItem),
				new LinkPersistInfo(this.editBarSubItem),
				new LinkPersistInfo(this.helpBarSubItem)});
			this.bar2.OptionsBar.DrawDragBorder = false;
			this.bar2.OptionsBar.MultiLine = true;
			this.bar2.OptionsBar.UseWholeRow = true;
			this.bar2.Text = "Main menu";
			// 
			// fileBarSubItem
			// 
			this.fileBarSubItem.Caption = "File";
			this.fileBarSubItem.Id = 0;
			this.fileBarSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.checkForUpdatesBarButtonItem),
				new LinkPersistInfo(this.preferencesBarButtonItem),
				new LinkPersistInfo(this.exitBarButtonItem, true)});
			this.fileBarSubItem.Name = "fileBarSubItem";
			// 
			// checkForUpdatesBarButtonItem
			// 
			this.checkForUpdatesBarButtonItem.Caption = "Check for Updates";
			this.checkForUpdatesBarButtonItem.Id = 12;
			this.checkForUpdatesBarButtonItem.Name = "checkForUpdatesBarButtonItem";
			this.checkForUpdatesBarButtonItem.ItemClick += new ItemClickEventHandler(this.checkForUpdatesBarButtonItem_ItemClick);
			// 
			// preferencesBarButtonItem
			// 
			this.preferencesBarButtonItem.Caption = "Preferences...";
			this.preferencesBarButtonItem.Id = 13;
			this.preferencesBarButtonItem.Name = "preferencesBarButtonItem";
			this.preferencesBarButtonItem.ItemClick += new ItemClickEventHandler(this.preferencesBarButtonItem_ItemClick);
			// 
			// exitBarButtonItem
			// 
			this.exitBarButtonItem.Caption = "Exit";
			this.exitBarButtonItem.Id = 14;
			this.exitBarButtonItem.Name = "exitBarButtonItem";
			this.exitBarButtonItem.ItemClick += new ItemClickEventHandler(this.exitBarButtonItem_ItemClick);
			// 
			// editBarSubItem
			// 
			this.editBarSubItem.Caption = "Edit";
			this.editBarSubItem.Id = 1;
			this.editBarSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.exportListBarButtonItem),
				new LinkPersistInfo(this.selectAllCriticalBarButtonItem, true),
				new LinkPersistInfo(this.selectNoneBarButtonItem),
				new LinkPersistInfo(this.showHiddenUpdatesBarCheckItem)});
			this.editBarSubItem.Name = "editBarSubItem";
			// 
			// exportListBarButtonItem
			// 
			this.exportListBarButtonItem.Caption = "Export Update List";
			this.exportListBarButtonItem.Id = 7;
			this.exportListBarButtonItem.Name = "exportListBarButtonItem";
			this.exportListBarButtonItem.ItemClick += new ItemClickEventHandler(this.exportListBarButtonItem_ItemClick);
			// 
			// selectAllCriticalBarButtonItem
			// 
			this.selectAllCriticalBarButtonItem.Caption = "Select All Critical";
			this.selectAllCriticalBarButtonItem.Id = 8;
			this.selectAllCriticalBarButtonItem.Name = "selectAllCriticalBarButtonItem";
			this.selectAllCriticalBarButtonItem.ItemClick += new ItemClickEventHandler(this.selectAllCriticalBarButtonItem_ItemClick);
			// 
			// selectNoneBarButtonItem
			// 
			this.selectNoneBarButtonItem.Caption = "Select None";
			this.selectNoneBarButtonItem.Id = 9;
			this.selectNoneBarButtonItem.Name = "selectNoneBarButtonItem";
			this.selectNoneBarButtonItem.ItemClick += new ItemClickEventHandler(this.selectNoneBarButtonItem_ItemClick);
			// 
			// showHiddenUpdatesBarCheckItem
			// 
			this.showHiddenUpdatesBarCheckItem.Caption = "Show Hidden Updates";
			this.showHiddenUpdatesBarCheckItem.Id = 11;
			this.showHiddenUpdatesBarCheckItem.Name = "showHiddenUpdatesBarCheckItem";
			this.showHiddenUpdatesBarCheckItem.CheckedChanged += new ItemClickEventHandler(this.showHiddenUpdatesBarCheckItem_CheckedChanged);
			// 
			// helpBarSubItem
			// 
			this.helpBarSubItem.Caption = "Help";
			this.helpBarSubItem.Id = 2;
			this.helpBarSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.helpContentsBarButtonItem),
				new LinkPersistInfo(this.privacyPolicyBarButtonItem, true),
				new LinkPersistInfo(this.aboutBarButtonItem),
				new LinkPersistInfo(this.driversAndUpdatesBarButtonItem)});
			this.helpBarSubItem.Name = "helpBarSubItem";
			// 
			// helpContentsBarButtonItem
			// 
			this.helpContentsBarButtonItem.Caption = "Contents";
			this.helpContentsBarButtonItem.Id = 3;
			this.helpContentsBarButtonItem.ItemShortcut = new BarShortcut(Keys.F1);
			this.helpContentsBarButtonItem.Name = "helpContentsBarButtonItem";
			this.helpContentsBarButtonItem.ItemClick += new ItemClickEventHandler(this.helpContentsBarButtonItem_ItemClick);
			// 
			// privacyPolicyBarButtonItem
			// 
			this.privacyPolicyBarButtonItem.Caption = "Privacy Policy";
			this.privacyPolicyBarButtonItem.Id = 4;
			this.privacyPolicyBarButtonItem.Name = "privacyPolicyBarButtonItem";
			this.privacyPolicyBarButtonItem.ItemClick += new ItemClickEventHandler(this.privacyPolicyBarButtonItem_ItemClick);
			// 
			// aboutBarButtonItem
			// 
			this.aboutBarButtonItem.Caption = "About Update Service...";
			this.aboutBarButtonItem.Id = 5;
			this.aboutBarButtonItem.Name = "aboutBarButtonItem";
			this.aboutBarButtonItem.ItemClick += new ItemClickEventHandler(this.aboutBarButtonItem_ItemClick);
			// 
			// driversAndUpdatesBarButtonItem
			// 
			this.driversAndUpdatesBarButtonItem.Caption = "Drivers and Updates on updates.example";
			this.driversAndUpdatesBarButtonItem.Id = 6;
			this.driversAndUpdatesBarButtonItem.Name = "driversAndUpdatesBarButtonItem";
			this.driversAndUpdatesBarButtonItem.ItemClick += new ItemClickEventHandler(this.driversAndUpdatesBarButtonItem_ItemClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = DockStyle.Top;
			this.barDockControlTop.Location = new Point(0, 0);
			this.barDockControlTop.Size = new Size(684, 24);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = DockStyle.Bottom;
			this.barDockControlBottom.Location = new Point(0, 512);
			this.barDockControlBottom.Size = new Size(684, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = DockStyle.Left;
			this.barDockControlLeft.Location = new Point(0, 24);
			this.barDockControlLeft.Size = new Size(0, 488);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = DockStyle.Right;
			this.barDockControlRight.Location = new Point(684, 24);
			this.barDockControlRight.Size = new Size(0, 488);
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 5;
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
			this.tableLayoutPanel2.Controls.Add(this.pictureBox_ni_logo, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.installButton, 2, 1);
			this.tableLayoutPanel2.Controls.Add(this.selectedItemStatusLabel, 1, 1);
			this.tableLayoutPanel2.Dock = DockStyle.Bottom;
			this.tableLayoutPanel2.Location = new Point(0, 460);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 3;
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel2.Size = new Size(684, 52);
			this.tableLayoutPanel2.TabIndex = 25;
			// 
			// UpdateServiceWindow
			// 
			this.Appearance.BackColor = Color.White;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(684, 512);
			this.Controls.Add(this.tableLayoutPanel2);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.DoubleBuffered = true;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new Size(590, 459);
			this.Name = "UpdateServiceWindow";
			this.Text = "TELRAVIK Update Service";
			this.Shown += new EventHandler(this.UpdateServiceWindow_Shown);
			this.FormClosed += new FormClosedEventHandler(this.UpdateServiceWindow_FormClosed);
			this.FormClosing += new FormClosingEventHandler(this.UpdateServiceWindow_FormClosing);
			((ISupportInitialize)(this.pictureBox_ni_logo)).EndInit();
			((ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((ISupportInitialize)(this.barManager1)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
