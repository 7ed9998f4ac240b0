/*
 * Contract for opening a URL, resolved through the StructureMap Default family.
 */
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    [PluginFamily("Default")]
    public interface IUrlLauncher
    {
        void LaunchUrl(string url);
    }
}
