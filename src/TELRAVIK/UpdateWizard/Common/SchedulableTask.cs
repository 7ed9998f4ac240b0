using System;

namespace TELRAVIK.UpdateWizard.Common
{
    public class SchedulableTask
    {
        public string Name { get; set; }

        /// <summary>
        /// The program the task starts, and its arguments.
        /// </summary>
        public string Command { get; set; }

        public string Arguments { get; set; }

        public ScheduledExecutionFrequency Frequency { get; set; }

        public DateTime? NextExecutionDate { get; set; }
    }
}
