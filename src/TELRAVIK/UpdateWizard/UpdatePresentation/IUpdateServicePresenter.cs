/*
 * Commands the main window forwards to its presenter. The container hands out one shared instance,
 * so setting View starts a new session on that same object.
 */
using System.Drawing;
using StructureMap;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    [PluginFamily("Default", IsSingleton = true)]
    public interface IUpdateServicePresenter
    {
        IUpdateServiceView View { get; set; }

        /// <summary>
        /// True when launched for an automatic update: download and install at once, no list.
        /// </summary>
        bool AutoUpdate { get; }

        void CheckForUpdatesPressed();

        void UpdateUpdateService();

        void InstallPressed();

        void StartDownloading();

        void DisplayOptionsDialog();

        void DisplayAboutBox();

        void DisplayPrivacyPolicy();

        void HelpPressed();

        void LaunchDriversAndUpdatesWebpage();

        void RefreshListOfUpdates(bool showHiddenUpdates);

        void SelectNonePressed();

        void SelectAllCriticalPressed();

        void SaveUpdatesPressed();

        /// <summary>
        /// In the presenter, bounds and the maximized state are read from and written to the update
        /// options.
        /// </summary>
        void GetWindowLayout(out Rectangle bounds, out bool maximized);

        void SetWindowLayout(Rectangle bounds, bool maximized);

        bool IsDownloading();

        void CleanUp();

        void SubmitReport(bool force);
    }
}
