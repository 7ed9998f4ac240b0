using System;
using System.IO;
using System.Reflection;
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Keeps the task that starts this program with "/report" at the chosen day and hour.
    /// </summary>
    [Pluggable("Default")]
    public class BackgroundChecker : IBackgroundChecker
    {
        /// <summary>
        /// False when the scheduler could not be reached or written.
        /// </summary>
        public bool ScheduleBackgroundChecking(bool enabled, OptionsScheduleDays day, int hour)
        {
            try
            {
                using (ITaskScheduler scheduler = ObjectFactory.GetInstance<ITaskScheduler>())
                {
                    if (!enabled)
                    {
                        scheduler.DeleteTask(UpdateConstants.ScheduledTaskName);
                        return true;
                    }
                    Assembly entry = Assembly.GetEntryAssembly();
                    scheduler.ScheduleTask(new SchedulableTask
                    {
                        Name = UpdateConstants.ScheduledTaskName,
                        Command = entry != null ? entry.Location : null,
                        Arguments = "/report",
                        Frequency = day == OptionsScheduleDays.EveryDay ? ScheduledExecutionFrequency.OnDaily : ScheduledExecutionFrequency.OnWeekly,
                        NextExecutionDate = GetNextExecution(day, hour, DateTime.Now)
                    });
                    return true;
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is InvalidOperationException || e is StructureMapException)
            {
                return false;
            }
        }

        /// <summary>
        /// The first time after now at that hour, on that weekday unless day is EveryDay.
        /// </summary>
        private static DateTime GetNextExecution(OptionsScheduleDays day, int hour, DateTime now)
        {
            DateTime next = now.Date.AddHours(hour);
            while (next <= now || (day != OptionsScheduleDays.EveryDay && next.DayOfWeek != (DayOfWeek)day))
            {
                next = next.AddDays(1);
            }
            return next;
        }
    }
}
