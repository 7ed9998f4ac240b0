/*
 * Starts the update UI: it blocks Guest accounts, and on Windows Server 2003 R2 it blocks
 * non-administrators. It then configures StructureMap, parses the command line, opens the log and
 * hands control to the starter view resolved from the container. Unhandled exceptions on any
 * thread and on the UI thread go to two handlers. Both handlers record the error, show a generic
 * message and exit the application.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdatePresentation;
using TELRAVIK.UpdateWizard.UpdateEngine;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    public class UpdateService
    {
        /// <summary>
        /// Static readonly, so it is built before Main runs. Only its IsPrimaryInstance result is
        /// used, which is handed to the starter view.
        /// </summary>
        static readonly SingleInstance singleInstanceControl
            = new SingleInstance("NIUpdateService", SingleInstance.Uniqueness.PerUser);

        [STAThread]
        static void Main(string[] args)
        {
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledHandler);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(ThreadHandler);
            // Makes resource lookups follow the user's regional culture rather than the installed
            // UI language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            UpdateConstants.CurrentLocaleString = System.Threading.Thread.CurrentThread.CurrentCulture.Name;

            // Deny Guest access
            System.AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
            // This cast only works because the principal policy was switched to WindowsPrincipal
            // just above; under the default policy, CurrentPrincipal is not a WindowsPrincipal and
            // the cast throws.
            var currentPrincipal = (System.Security.Principal.WindowsPrincipal)System.Threading.Thread.CurrentPrincipal;
            if (currentPrincipal.IsInRole(WindowsBuiltInRole.Guest))
            {
                // The message box is shown only for an interactive launch with no arguments; runs
                // with any argument exit silently.
                if (args.Length == 0)
                {
                    MessageBox.Show(Properties.Resources.GuestAccountBlocked, Properties.Resources.UpdateServiceDialogTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }
            
            // Only administrators are allowed on server systems
            if (OSUtils.IsServer2003R2() && !currentPrincipal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                if (args.Length == 0)
                {
                    MessageBox.Show(Properties.Resources.ServerAdminRequired, Properties.Resources.UpdateServiceDialogTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }

            // Init StructureMap
            StructureMapConfiguration.UseDefaultStructureMapConfigFile = false;
            // Every scan and the IResourceUtils default must be registered before the first
            // ObjectFactory.GetInstance call below.
            StructureMapConfiguration.ScanAssemblies().IncludeTheCallingAssembly();
            StructureMapConfiguration.ScanAssemblies().IncludeAssemblyContainingType<UpdateConfig>();
            StructureMapConfiguration.ScanAssemblies().IncludeAssemblyContainingType<CommandLine>();
            StructureMapConfiguration.ScanAssemblies().IncludeAssemblyContainingType<UpdateEngine.UpdateEngine>();
            ObjectFactory.SetDefaultInstanceName<IResourceUtils>("UpdateView");

            // These calls must come before any form is created, or they have no effect on it.
            Application.EnableVisualStyles();
            DevExpress.Skins.SkinManager.EnableFormSkins();
            Application.SetCompatibleTextRenderingDefault(false);

            // Parsing happens first because the logger setup reads IsLogging and LogfilePath from
            // the result.
            ICommandLine commandLine = ObjectFactory.GetInstance<ICommandLine>();
            commandLine.Parse(args);

            ILogger logger = ObjectFactory.GetInstance<ILogger>();
            logger.Enabled = commandLine.IsLogging;
            if (commandLine.IsLogging)
            {
                logger.Open(commandLine.LogfilePath);
            }
            
            IUpdateServiceStarterView updateServiceStarter = ObjectFactory.GetInstance<IUpdateServiceStarterView>();
            // The log is closed only after StartUpdateService returns.
            updateServiceStarter.StartUpdateService(commandLine, singleInstanceControl.IsPrimaryInstance());

            logger.Close();
        }

        static void UnhandledHandler(object sender, UnhandledExceptionEventArgs args)
        {
            // e is null when the thrown object is not an Exception; any failure this causes inside
            // RecordException is absorbed by its catch.
            Exception e = args.ExceptionObject as Exception;

            RecordException(ErrorCode.UpdateUIUnhandledException, "UpdateUIMain:UnhandledHandler", e, true);
            DisplayUnknownErrorMessage();
            Application.Exit();
        }

        static void ThreadHandler(object sender, System.Threading.ThreadExceptionEventArgs args)
        {
            RecordException(ErrorCode.UpdateUIThreadException, "UpdateUIMain:ThreadHandler", args.Exception, true);
            DisplayUnknownErrorMessage();
            Application.Exit();
        }

        public static void DisplayUnknownErrorMessage()
        {
            // The support link text fills a placeholder in the description resource.
            MessageBox.Show(string.Format(Properties.Resources.Error_Unknown_Description,
                Properties.Resources.ErrorContactSupportLinkText), Properties.Resources.Error_Unknown_Title,
                MessageBoxButtons.OK);
        }

        /// <summary>
        /// Reports to the error service only when reporting is enabled, and submits only when
        /// submit is true. It then writes the message and stack trace to the local log and closes
        /// it. The empty catch keeps any failure here from stopping the caller from showing the
        /// error dialog.
        /// </summary>
        static void RecordException(ErrorCode errorCode, string location, Exception e, bool submit)
        {
            try
            {
                // send to prompt user and possibly submit feedback
                IReport report = ObjectFactory.GetInstance<IReport>();
                if (report.IsErrorReportingEnabled)
                {
                    report.LogError(errorCode, location, String.Empty, e);
                    if (submit)
                    {
                        report.Submit();
                    }
                }

                // log locally too
                ILogger logger = ObjectFactory.GetInstance<ILogger>();
                if (logger.Enabled)
                {
                    logger.LogError(e.Message);
                    logger.Log("Stack Trace", e.StackTrace);
                    logger.Close();
                }
            }
            catch
            {
                // nothing here, move ahead to display any errors to user
            }
        }
    }
}
