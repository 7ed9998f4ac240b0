/*
 * Starts the update window for the primary instance only. It shows the splash screen, resolves the
 * main view from the container, applies any relaunch location from the command line, and runs the
 * view as the application's form.
 */
using System.Windows.Forms;
using StructureMap;
using TELRAVIK.UpdateWizard.UpdatePresentation;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    [Pluggable("Default")]
    public class UpdateServiceStarter : IUpdateServiceStarterView
    {
        /// <summary>
        /// A second instance returns at once and opens no window.
        /// </summary>
        public void StartUpdateService(ICommandLine commandLine, bool isPrimaryInstance)
        {
            if (!isPrimaryInstance)
            {
                return;
            }

            FrmSplashScreen.ShowSplashScreen();
            IUpdateServiceView view = ObjectFactory.GetInstance<IUpdateServiceView>();
            if (commandLine.RelaunchLocation.HasValue)
            {
                view.SetLaunchLocation(commandLine.RelaunchLocation.Value);
            }
            // The view must be a Form, or the cast throws; Run blocks until that form closes.
            Application.Run((Form)view);
        }
    }
}
