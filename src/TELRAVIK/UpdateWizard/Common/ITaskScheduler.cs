using System;
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// The operating system's task scheduler.
    /// </summary>
    [PluginFamily("Default")]
    public interface ITaskScheduler : IDisposable
    {
        /// <summary>
        /// Null when no task of that name is scheduled.
        /// </summary>
        SchedulableTask GetScheduledTaskInfo(string name);

        void ScheduleTask(SchedulableTask task);

        void DeleteTask(string name);
    }
}
