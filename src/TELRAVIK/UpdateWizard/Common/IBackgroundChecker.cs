using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Schedules, or removes, the task that starts this program in report mode.
    /// </summary>
    [PluginFamily("Default")]
    public interface IBackgroundChecker
    {
        bool ScheduleBackgroundChecking(bool enabled, OptionsScheduleDays day, int hour);
    }
}
