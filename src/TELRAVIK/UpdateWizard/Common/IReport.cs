using System;
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Error report for the maker's feedback service.
    /// </summary>
    [PluginFamily("Default", IsSingleton = true)]
    public interface IReport
    {
        bool IsErrorReportingEnabled { get; }

        void LogError(ErrorCode errorCode, string location, string details, Exception e);

        void Submit();
    }
}
