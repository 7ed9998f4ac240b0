using System;

namespace TELRAVIK.UpdateWizard.Common
{
    public class UpdateConstants
    {
        /// <summary>
        /// Culture name of the running program, set by Main.
        /// </summary>
        public static string CurrentLocaleString = "en-US";

        /// <summary>
        /// Version of this update service; a catalogue entry for the service with a higher
        /// version is a self-update.
        /// </summary>
        public static readonly Version UpdateServiceVersionLong = new Version(2, 0, 0, 0);

        /// <summary>
        /// Product name of the update service in the catalogue and the installed products.
        /// </summary>
        public const string UpdateServiceProductName = "Update Service";

        public const string ScheduledTaskName = "TELRAVIK Update Service";
    }
}
