using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Texts that differ between the clients built on this library.
    /// </summary>
    [PluginFamily("Default")]
    public interface IResourceUtils
    {
        string UpdateServiceName { get; }
    }
}
