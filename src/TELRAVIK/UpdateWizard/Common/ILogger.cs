using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// File log. One instance is shared, so Main and the exception handlers see the same state.
    /// </summary>
    [PluginFamily("Default", IsSingleton = true)]
    public interface ILogger
    {
        bool Enabled { get; set; }

        void Open(string path);

        void Close();

        void Log(string message);

        void Log(string caption, string message);

        void LogError(string message);
    }
}
