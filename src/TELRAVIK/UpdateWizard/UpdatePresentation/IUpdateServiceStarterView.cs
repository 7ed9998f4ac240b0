using StructureMap;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// Shows the splash screen and runs the main window.
    /// </summary>
    [PluginFamily("Default")]
    public interface IUpdateServiceStarterView
    {
        void StartUpdateService(ICommandLine commandLine, bool isPrimaryInstance);
    }
}
