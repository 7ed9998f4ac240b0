/*
 * Contract the main window implements for UpdateServicePresenter. The presenter uses it to disable
 * and re-enable controls by UIElements flags, switch between the progress view and the list,
 * report download and uncompress progress, and hide the window during an install.
 */
using System;
using StructureMap;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// The main window, as the presenter drives it.
    /// </summary>
    [PluginFamily("Default")]
    public interface IUpdateServiceView
    {
        IUpdateServicePresenter Presenter { get; }

        void DisplayPrivacyPolicy();

        /// <summary>
        /// Takes the whole set of elements to enable; the presenter passes None to disable
        /// everything during a check or a download.
        /// </summary>
        void EnableUIElements(UIElements elements);

        void SetUIEnabled(bool enable);

        void SetStatusLabel(int count, ulong size);

        void DisplayHelp(string page);

        void DisplayOptionsDialog();

        void DisplayAboutBox(DateTime lastUpdateDate, DateTime lastInstallDate);

        void LaunchDriversAndUpdatesWebpage();

        void HideUpdateService();

        void ShowUpdateService();

        void Close();

        void HideProgressView();

        /// <summary>
        /// The presenter passes true during a check and false for a download.
        /// </summary>
        void ShowProgressView(bool marquee);

        void UpdateProgressText(string text);

        void UpdateProgressText(ProgressStatus text);

        void SelectAllCriticalUpdates();

        void SelectNoUpdates();

        void ShowSelfUpdateAvailable(bool required);

        void RefreshListOfUpdates();

        void ShowListOfUpdates();

        void HideListOfUpdates();

        void ShowUserNotification();

        void HideUserNotification();

        void SetTotalProgress(int max, int value);

        void SetCurrentProgress(int max, int value);

        /// <summary>
        /// The presenter calls this overload when the engine supplies a time left, and the other
        /// when it does not.
        /// </summary>
        void SetOverallLabelDownloading(int current, int overall, TimeSpan currentTime);

        void SetOverallLabelDownloading(int current, int overall);

        void SetCurrentLabelDownloading(string name, ulong sizeDownloaded, ulong sizeTotal);

        void SetOverallLabelUncompressing();

        void SetCurrentLabelUncompressing(int current, int total);

        void SetCurrentProgressContinuous();

        void DisplayConnectionError(ErrorType errorType);

        void RestoreWindowLayout();

        void SaveWindowLayout();

        /// <summary>
        /// The starter calls this before Application.Run when a relaunch location was given.
        /// </summary>
        void SetLaunchLocation(RelaunchLocation location);
    }
}
