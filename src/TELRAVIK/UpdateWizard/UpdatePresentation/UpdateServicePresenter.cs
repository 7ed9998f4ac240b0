/*
 * Runs one session of the main window against the engine. CheckForUpdatesPressed and
 * StartDownloading both run Check, which steps the engine on the UI thread, then pass their chosen
 * updates to Download. Download starts a worker whose throttled progress and final outcome are
 * posted back, and DownloadFinished then uncompresses, installs, and either checks again or
 * closes. The downloading and closing flags hold the session state; closing is tested after every
 * message pump and in every posted callback, so work stops once the window goes. The list page
 * presenter is fetched from the container on each use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateEngine;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// Drives the main window: the check, the download and install flow, and the menu commands.
    /// The check runs on the UI thread; a download runs on a worker thread that posts every
    /// view call back to the UI thread.
    /// </summary>
    [Pluggable("Default")]
    public class UpdateServicePresenter : IUpdateServicePresenter
    {
        /// <summary>
        /// Left enabled after a connection error or a required self-update: only a new check and
        /// the preferences stay usable.
        /// </summary>
        private const UIElements ErrorElements = UIElements.CheckForUpdates | UIElements.Preferences;
        /// <summary>
        /// Everything a shown list needs; CheckForUpdatesPressed adds Elevation to these only when
        /// the access mode is enabled.
        /// </summary>
        private const UIElements ListElements = UIElements.StartInstall | UIElements.SelectedItems | UIElements.ExportList
            | UIElements.SelectAllCritical | UIElements.SelectNone | UIElements.CheckForUpdates
            | UIElements.ShowHiddenUpdates | UIElements.Preferences;

        private readonly UpdateEngine.UpdateEngine engine;
        private readonly ICommandLine commandLine;
        private readonly IUpdateOptions options;
        private readonly IUpdateServiceAccessMode accessMode;
        private readonly IReport report;
        private readonly ILogger logger;
        private IUpdateServiceView view;
        /// <summary>
        /// Holds the last download thread; CleanUp cancels and joins it while it is alive.
        /// </summary>
        private Thread worker;
        /// <summary>
        /// Set when Download starts and cleared when DownloadFinished fails or finishes installing;
        /// UpdateUpdateService ignores the press while it is true.
        /// </summary>
        private bool downloading;
        /// <summary>
        /// Set by CleanUp and cleared by the View setter. Step, the posted progress callbacks, the
        /// uncompress callback and DownloadFinished all stop once it is true.
        /// </summary>
        private bool closing;

        public UpdateServicePresenter(UpdateEngine.UpdateEngine engine, ICommandLine commandLine, IUpdateOptions options,
            IUpdateServiceAccessMode accessMode, IReport report, ILogger logger)
        {
            this.engine = engine;
            this.commandLine = commandLine;
            this.options = options;
            this.accessMode = accessMode;
            this.report = report;
            this.logger = logger;
        }

        /// <summary>
        /// A new window starts a new session of this shared presenter.
        /// </summary>
        public IUpdateServiceView View
        {
            get { return view; }
            // Without this reset, a window set after an earlier one closed would still find
            // closing true, and every Step of its first check would abort.
            set { view = value; closing = false; downloading = false; }
        }

        public bool AutoUpdate
        {
            get { return commandLine.AutomaticUpdate; }
        }

        /// <summary>
        /// Fetched when needed: the page presenter reaches this presenter through the container.
        /// </summary>
        private ListOfUpdatesPagePresenter Page
        {
            // The cast throws InvalidCastException if the container maps the interface to another
            // class.
            get { return (ListOfUpdatesPagePresenter)ObjectFactory.GetInstance<IListOfUpdatesPagePresenter>(); }
        }

        public void CheckForUpdatesPressed()
        {
            // Null means Check has already reacted: it showed a connection error, or the window is
            // closing.
            List<UpdateBase> updates = Check();
            if (updates == null)
                return;

            ListOfUpdatesPagePresenter page = Page;
            // The page gets the updates before the self-update test, so a required self-update
            // leaves the list unrefreshed and the displayed ids unsaved.
            page.SetUpdates(updates);
            if (engine.SelfUpdateStatus == SelfUpdateStatus.Required)
            {
                logger.Log("Update service update required");
                View.ShowSelfUpdateAvailable(true);
                View.EnableUIElements(ErrorElements);
                return;
            }
            if (engine.SelfUpdateStatus == SelfUpdateStatus.Optional)
                View.ShowSelfUpdateAvailable(false);

            View.RefreshListOfUpdates();
            View.EnableUIElements(accessMode.IsEnabled() ? ListElements | UIElements.Elevation : ListElements);

            // Saved after the list is built, so "New" goes away on the next run.
            List<string> displayed = new List<string>(options.DisplayedUpdates);
            // Only ids not yet recorded are added, once each: stored [A] and shown [A, B, B] give
            // [A, B].
            displayed.AddRange(page.ShownUpdates.Select(u => u.Id).Where(id => !displayed.Contains(id)).Distinct());
            options.DisplayedUpdates = displayed;
        }

        /// <summary>
        /// Downloads and installs every entitled update the options select, without showing the
        /// list, then closes the window.
        /// </summary>
        public void StartDownloading()
        {
            logger.Log("Automatic update");
            List<UpdateBase> updates = Check();
            if (updates == null)
                return;

            // Any other selection lets through every visible, downloadable update the user is
            // entitled to, whether critical or not.
            bool criticalOnly = options.UpdateSelection == OptionsUpdateSelection.CriticalUpdates;
            List<UpdateBase> picked = updates
                .Where(u => !u.Hidden && u.CanBeDownloaded && (!criticalOnly || u.IsCritical()) && engine.IsUserEntitledToUpdate(u))
                .ToList();
            // An update included in another picked one is left out, as the list disables it.
            HashSet<string> ids = new HashSet<string>(picked.Select(u => u.Id));
            // InclusiveUpdates of u lists the updates that include u. So with A.InclusiveUpdates =
            // [B] and both picked, A is dropped. Each kept update is followed by its chained
            // updates, which skip the filters above, and Distinct then keeps the first copy of
            // each id.
            List<UpdateBase> chosen = Distinct(picked.Where(u => !u.InclusiveUpdates.Any(i => ids.Contains(i.Id)))
                .SelectMany(u => new[] { u }.Concat(u.ChainedUpdates)));
            if (chosen.Count == 0)
            {
                logger.Log("Nothing to install");
                // Check left the progress view up and the controls disabled; closing the window
                // here ends the automatic run.
                View.Close();
                return;
            }
            // Passing true as closeWhenDone makes DownloadFinished close the window instead of
            // checking again.
            Download(chosen, true);
        }

        public void InstallPressed()
        {
            IListOfUpdatesPageView pageView = Page.View;
            // Passing true asks the view to add chained updates; Distinct drops an update reached
            // twice and keeps its first position.
            List<UpdateBase> chosen = Distinct(pageView.GetCheckedUpdates(true));
            if (chosen.Count == 0)
                return;

            // Relies on NotificationSeverity ordering Warning below Incompatible: only warnings
            // and worse are gathered, and any Incompatible or worse makes the prompt critical.
            List<Notification> notices = chosen.SelectMany(u => u.Notifications)
                .Where(n => n.Severity >= NotificationSeverity.Warning).ToList();
            // The prompt returns true when the user declines to go on.
            if (notices.Count > 0
                && pageView.DisplayNewNotificationsMessage(notices.Any(n => n.Severity >= NotificationSeverity.Incompatible)))
            {
                // Nothing is downloaded, and the controls stay as they were.
                pageView.BringIncompatibilitiesToTop();
                return;
            }
            Download(chosen, false);
        }

        public void UpdateUpdateService()
        {
            UpdateBase selfUpdate = engine.SelfUpdate;
            // With no pending self-update, or while a download runs, the press does nothing.
            if (selfUpdate != null && !downloading)
                Download(new List<UpdateBase> { selfUpdate }, false);
        }

        public void DisplayOptionsDialog()
        {
            View.DisplayOptionsDialog();
        }

        public void DisplayAboutBox()
        {
            View.DisplayAboutBox(engine.LastCheckDate, engine.LastInstallDate);
        }

        public void DisplayPrivacyPolicy()
        {
            View.DisplayPrivacyPolicy();
        }

        public void HelpPressed()
        {
            View.DisplayHelp(null);
        }

        public void LaunchDriversAndUpdatesWebpage()
        {
            View.LaunchDriversAndUpdatesWebpage();
        }

        public void RefreshListOfUpdates(bool showHiddenUpdates)
        {
            // Set before the refresh so the rebuilt list uses the new flag.
            Page.ShowHiddenUpdates = showHiddenUpdates;
            View.RefreshListOfUpdates();
        }

        public void SelectNonePressed()
        {
            View.SelectNoUpdates();
        }

        public void SelectAllCriticalPressed()
        {
            View.SelectAllCriticalUpdates();
        }

        public void SaveUpdatesPressed()
        {
            ListOfUpdatesPagePresenter page = Page;
            page.View.SaveUpdateList(page.ShownUpdates);
        }

        public void GetWindowLayout(out Rectangle bounds, out bool maximized)
        {
            bounds = options.WindowBounds;
            maximized = options.WindowMaximized;
        }

        public void SetWindowLayout(Rectangle bounds, bool maximized)
        {
            options.WindowBounds = bounds;
            options.WindowMaximized = maximized;
        }

        /// <summary>
        /// True from the start of a download until its install is done.
        /// </summary>
        public bool IsDownloading()
        {
            return downloading;
        }

        /// <summary>
        /// Cancels a running download, waits a while for it to stop and saves the hidden updates.
        /// </summary>
        public void CleanUp()
        {
            // Set first so that work posted to the UI thread after this point, and any Step in
            // progress, stops touching the view.
            closing = true;
            if (worker != null && worker.IsAlive)
            {
                logger.Log("Cancelling the download");
                engine.CancelDownload();
                // Waits at most ten seconds; a worker still running after that is a background
                // thread and does not keep the process alive.
                worker.Join(TimeSpan.FromSeconds(10));
            }
            // Hidden choices are saved whether or not a download ran.
            Page.SaveHiddenUpdates();
        }

        /// <summary>
        /// The report sends nothing when no error is pending.
        /// </summary>
        public void SubmitReport(bool force)
        {
            if (report.IsErrorReportingEnabled)
                report.Submit();
        }

        /// <summary>
        /// The check's engine steps with their progress texts; null after a connection error
        /// or when the window closed meanwhile.
        /// </summary>
        private List<UpdateBase> Check()
        {
            logger.Log("Checking for updates");
            // Hides chosen in the list being replaced must count for the new one.
            Page.SaveHiddenUpdates();
            // Progress stays a marquee and no control is usable until the check ends. On a null
            // return for closing they stay that way, while a connection error re-enables
            // ErrorElements.
            View.ShowProgressView(true);
            View.EnableUIElements(UIElements.None);
            // Only the first two engine steps are inside the try, so an UpdateServerException from
            // ProcessResults or CheckForNotifications reaches the caller.
            try
            {
                if (!Step(ProgressStatus.GatheringSystemInformation))
                    return null;
                engine.GatherSystemInformation();
                if (!Step(ProgressStatus.CheckingForUpdates))
                    return null;
                engine.RetrieveCatalog();
            }
            catch (UpdateServerException e)
            {
                ShowConnectionError(e);
                return null;
            }
            if (!Step(ProgressStatus.ProcessingResults))
                return null;
            List<UpdateBase> updates = engine.ProcessResults();
            if (!Step(ProgressStatus.CheckingForNotifications))
                return null;
            engine.CheckForNotifications(updates);

            IListOfUpdatesPageView pageView = Page.View;
            DateTime? expiry = engine.GetSspExpirationDate();
            int browserVersion = engine.GetInstalledIEVersion();
            foreach (UpdateBase update in updates)
            {
                // Hidden and Displayed are overwritten from the stored ids on every check, so the
                // options decide them, not the engine.
                update.Hidden = options.HiddenUpdates.Contains(update.Id);
                update.Displayed = options.DisplayedUpdates.Contains(update.Id);
                if (!engine.IsUserEntitledToUpdate(update))
                {
                    // A known expiry date gives the expired warning with that date; without one,
                    // the update gets the not-found warning.
                    if (expiry.HasValue)
                        pageView.AddSspExpiredWarningToUpdate(update, expiry.Value);
                    else
                        pageView.AddSspNotFoundWarningToUpdate(update);
                }
                // For example, RequiredIEVersion 9 with 8 installed adds a warning naming 9; equal
                // versions add none.
                if (update.RequiredIEVersion > browserVersion)
                    pageView.AddIERequiredWarningToUpdate(update, update.RequiredIEVersion);
            }
            logger.Log("Updates found", updates.Count.ToString());
            return updates;
        }

        /// <summary>
        /// Shows a progress text and lets it paint; false when the window closed meanwhile.
        /// </summary>
        private bool Step(ProgressStatus status)
        {
            View.UpdateProgressText(status);
            // Pumping messages lets the text paint and lets other handlers run, which is how
            // closing can become true between steps.
            Application.DoEvents();
            return !closing;
        }

        private void ShowConnectionError(Exception e)
        {
            logger.LogError(e.Message);
            View.DisplayConnectionError(ErrorType.ConnectionError);
            View.EnableUIElements(ErrorElements);
        }

        private static List<UpdateBase> Distinct(IEnumerable<UpdateBase> updates)
        {
            // GroupBy keeps groups in the order each id first appears, so [A, B, A'] with A'
            // sharing A's id gives [A, B].
            return updates.GroupBy(u => u.Id).Select(g => g.First()).ToList();
        }

        private void Download(List<UpdateBase> chosen, bool closeWhenDone)
        {
            logger.Log("Downloading", string.Join(", ", chosen.Select(u => u.Id)));
            downloading = true;
            View.ShowProgressView(false);
            View.EnableUIElements(UIElements.None);

            // Captured on the calling UI thread. When none is installed, a new
            // WindowsFormsSynchronizationContext made here posts to this same thread.
            SynchronizationContext ui = SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
            // Throttle state shared through the closure by every progress call of this download;
            // only the handler reads and writes it, never the posted UI code.
            int lastPackage = 0;
            int lastPercent = -1;
            DateTime lastPost = DateTime.MinValue;
            DownloadProgressHandler progress = (current, count, update, done, total, timeLeft) =>
            {
                // Posted on a new package, a percent change, or at most every 100 ms.
                int percent = total > 0 ? (int)(done * 100 / total) : 0;
                bool started = current != lastPackage;
                // For example, two calls for the same package at 25 percent, 50 ms apart, post
                // only the first.
                if (!started && percent == lastPercent && (DateTime.UtcNow - lastPost).TotalMilliseconds < 100)
                    return;
                lastPackage = current;
                lastPercent = percent;
                lastPost = DateTime.UtcNow;
                ui.Post(state =>
                {
                    // The post can run after CleanUp, so a closed window is left alone.
                    if (closing)
                        return;
                    // The name label is reset with nothing downloaded only when a new package
                    // begins; later posts just move the bars.
                    if (started)
                        View.SetCurrentLabelDownloading(update.GetDisplayName(), 0, total);
                    View.SetCurrentProgress(100, percent);
                    // The overall bar counts packages: its maximum is count and its value is
                    // current.
                    View.SetTotalProgress(count, current);
                    if (timeLeft.HasValue)
                        View.SetOverallLabelDownloading(current, count, timeLeft.Value);
                    else
                        View.SetOverallLabelDownloading(current, count);
                }, null);
            };

            worker = new Thread(() =>
            {
                bool completed = false;
                Exception error = null;
                try
                {
                    // A false result or an exception is not handled on this thread; both go to
                    // DownloadFinished.
                    completed = engine.Download(chosen, progress);
                }
                catch (Exception e)
                {
                    error = e;
                }
                // Posted on every outcome, so the UI thread always runs DownloadFinished, where
                // any exception that is not a server error is rethrown.
                ui.Post(state => DownloadFinished(chosen, completed, error, closeWhenDone), null);
            });
            worker.IsBackground = true;
            worker.Start();
        }

        /// <summary>
        /// On the UI thread: uncompress and install, hiding the window meanwhile, then check
        /// again (or close for an automatic update).
        /// </summary>
        private void DownloadFinished(List<UpdateBase> chosen, bool completed, Exception error, bool closeWhenDone)
        {
            // After CleanUp nothing is shown, and downloading keeps its value.
            if (closing)
                return;
            if (error != null || !completed)
            {
                downloading = false;
                if (error is UpdateServerException)
                    ShowConnectionError(error);
                else if (error != null)
                    ExceptionDispatchInfo.Capture(error).Throw();
                return;
            }

            // The continuous bar and its label are set, then messages are pumped so they paint
            // before uncompressing, which runs on the UI thread.
            View.SetCurrentProgressContinuous();
            View.SetOverallLabelUncompressing();
            Application.DoEvents();
            // The callback pumps messages after each report so the window stays responsive;
            // closing is checked again once Uncompress returns.
            engine.Uncompress(chosen, (current, total) =>
            {
                if (!closing)
                    View.SetCurrentLabelUncompressing(current, total);
                Application.DoEvents();
            });
            if (closing)
                return;

            logger.Log("Installing");
            // The window stays hidden during the install. The finally block shows it again and
            // clears downloading even when Install throws, and that exception then propagates.
            View.HideUpdateService();
            try
            {
                engine.Install(chosen);
            }
            finally
            {
                View.ShowUpdateService();
                downloading = false;
            }
            logger.Log("Installed");
            // An automatic update ends by closing; otherwise a new check rebuilds the list and
            // re-enables the controls.
            if (closeWhenDone)
                View.Close();
            else
                CheckForUpdatesPressed();
        }
    }
}
