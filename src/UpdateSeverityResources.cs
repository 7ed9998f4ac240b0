using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateView;
using TELRAVIK.UpdateWizard.UpdateView.Properties;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    /// <summary>
    /// Resource mapper
    /// </summary>
    public class UpdateSeverityResources
    {
        /// <summary>
        /// This method will return the resource string to use as a section title.
        /// </summary>
        public static string GetSectionTitleForUpdate(UpdateBase update)
        {
            // Severity is matched against exact, case-sensitive strings. Any other value,
            // including null, falls through to the "Other" title. A null update throws before the
            // switch.
            switch(update.Severity)
            {
                case "Urgent":
                    return Resources.UpdateListSectionTitle_Urgent;
                case "Critical":
                    return Resources.UpdateListSectionTitle_Critical;
                case "Upgrade":
                    return Resources.UpdateListSectionTitle_Upgrade;
                case "ServicePack":
                    return Resources.UpdateListSectionTitle_ServicePack;
                default:
                    return Resources.UpdateListSectionTitle_Other;
            }
        }

        /// <summary>
        /// This method will return the resource image to use as a section icon.
        /// </summary>
        public static System.Drawing.Image GetSectionIconForUpdate(UpdateBase update)
        {
            // Only "Urgent" has an icon. Every other severity returns null, so callers must handle
            // a missing image.
            switch (update.Severity)
            {
                case "Urgent":
                    return Resources.Urgent;
                default:
                    return null;
            }
        }
    }
}
