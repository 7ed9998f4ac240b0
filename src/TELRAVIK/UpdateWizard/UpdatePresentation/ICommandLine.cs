using StructureMap;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    [PluginFamily("Default", IsSingleton = true)]
    public interface ICommandLine
    {
        void Parse(string[] args);

        bool IsLogging { get; }

        string LogfilePath { get; }

        UIMode UIMode { get; }

        bool AutomaticUpdate { get; }

        /// <summary>
        /// Where a relaunched program opens; null for a plain start.
        /// </summary>
        RelaunchLocation? RelaunchLocation { get; }
    }
}
