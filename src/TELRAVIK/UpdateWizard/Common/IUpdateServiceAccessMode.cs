using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// What this user may do with updates, from the AccessMode setting.
    /// </summary>
    [PluginFamily("Default")]
    public interface IUpdateServiceAccessMode
    {
        AccessMode GetAccessMode();

        /// <summary>
        /// False when the user may not start installs (view-only modes).
        /// </summary>
        bool IsEnabled();
    }
}
