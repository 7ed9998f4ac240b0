using System.Collections.Generic;
using System.Drawing;
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// The user's preferences, kept in the data folder; every setter saves.
    /// </summary>
    [PluginFamily("Default", IsSingleton = true)]
    public interface IUpdateOptions
    {
        bool ScheduledChecking { get; set; }

        OptionsScheduleDays ScheduleDay { get; set; }

        int ScheduleHour { get; set; }

        OptionsUpdateSelection UpdateSelection { get; set; }

        Rectangle WindowBounds { get; set; }

        bool WindowMaximized { get; set; }

        /// <summary>
        /// Ids of the updates the user chose not to see again.
        /// </summary>
        List<string> HiddenUpdates { get; set; }

        /// <summary>
        /// Ids of the updates already shown once, so they are no longer marked New.
        /// </summary>
        List<string> DisplayedUpdates { get; set; }
    }
}
