/*
 * Wraps an update record as a grid row. The constructor copies the title and formatted size and
 * picks a status tag, while getters map the stored severity and software type to localized section
 * titles. When the user is not entitled, the row is locked and Checked cannot become true. The
 * checkbox behavior getter weighs the lock, download eligibility, inclusion and the access mode,
 * which it fetches from the container on each read.
 */
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateView.Properties;
using StructureMap;
using System.Drawing;

namespace TELRAVIK.UpdateWizard.UpdateView.ListOfUpdatesViews.GridControl
{
    public class DisplayUpdate
    {
        public enum CheckboxBehavior
        {
            Allowed,
            NotAllowed,
            SspLocked
        };

        public DisplayUpdate(UpdateBase update, bool updateChecked, bool userEntitledToUpdate, bool canHide)
        {
            UpdateBase = update;
            DisplayTitle = UpdateBase.GetDisplayName();
            DisplaySize = StringUtils.BytesToFormattedString(UpdateBase.GetSizeForDisplay());

            severity = UpdateBase.Severity;
            softwareType = UpdateBase.SoftwareType;
            // sspLocked must be set before Checked is assigned below, because the Checked setter
            // reads it; swapping the two lines would let an unentitled update start out checked.
            sspLocked = !userEntitledToUpdate;
            Checked = updateChecked;
            DisabledDueToInclusion = false;
            CanHide = canHide;            

            // Urgent wins over the new tag: an urgent update that has never been displayed still
            // shows the urgent indicator. The string comparison is case-sensitive.
            if (UpdateBase.Severity.Equals("Urgent"))
                StatusIndicator = Resources.UpdateIndicator_Urgent;
            else if (!UpdateBase.Displayed)
                StatusIndicator = Resources.UpdateIndicator_New;
            else
                StatusIndicator = string.Empty;            
        }

        public bool CanHide { get; set; }

        public Bitmap SeverityIcon { get; set; }        

        public string SeverityIconTooltip { get; set; }

        public string DisplayTitle { get; set; }

        public string StatusIndicator { get; set; }       

        public string DisplaySize { get; set; }

        public bool DisabledDueToInclusion { get; set; }

        private bool updateChecked;
        public bool Checked
        {
            get { return updateChecked; }
            set
            {
                // While locked, every assignment stores false, so clearing the lock later through
                // SspLocked does not bring back an earlier check; Checked must be set again.
                if (sspLocked)
                    updateChecked = false;
                else
                    updateChecked = value;
            }
        }

        private bool sspLocked;
        public bool SspLocked
        {
            get { return sspLocked; }
            set { sspLocked = value; }
        }

        private readonly string severity;
        public string Severity
        {
            get
            {
                // ServicePack and Upgrade get the same title as the default branch, so any
                // unlisted or differently cased severity string also lands in the Other section.
                switch (severity)
                {
                    case "ServicePack":
                    case "Upgrade":
                        return Resources.UpdateListSectionTitle_Other;
                    case "Urgent":
                        return Resources.UpdateListSectionTitle_Urgent;
                    case "Critical":
                        return Resources.UpdateListSectionTitle_Critical;
                    default:
                        return Resources.UpdateListSectionTitle_Other;
                }
            }
        }

        private readonly UpdateSoftwareType softwareType;

        public string SoftwareType
        {
            get
            {
                switch (softwareType)
                {
                    case UpdateSoftwareType.ADE:
                        return Resources.Control_adeSection;
                    case UpdateSoftwareType.API:
                        return Resources.Control_apiSection;
                    case UpdateSoftwareType.Application:
                        return Resources.Control_applicationSection;
                    case UpdateSoftwareType.Driver:
                        return Resources.Control_driverSection;
                    case UpdateSoftwareType.Firmware:
                        return Resources.Control_firmwareSection;
                    case UpdateSoftwareType.Module:
                        return Resources.Control_moduleSection;
                    // The Other enum value maps to the reference section; the other-section
                    // resource is used only for values not listed here.
                    case UpdateSoftwareType.Other:
                        return Resources.Control_referenceSection;
                    case UpdateSoftwareType.Runtime:
                        return Resources.Control_runTimeSection;
                    case UpdateSoftwareType.Toolkit:
                        return Resources.Control_toolkitSection;
                    case UpdateSoftwareType.Utility:
                        return Resources.Control_utilitySection;
                    default:
                        return Resources.Control_otherSection;
                }
            }
        }

        public UpdateBase UpdateBase { get; set; }

        public CheckboxBehavior UpdateCheckboxBehavior
        {            
                                   
            get
            {                              
                // The checks run in priority order: an unentitled update that also cannot be
                // downloaded still reports SspLocked, not NotAllowed.
                if (SspLocked)
                    return CheckboxBehavior.SspLocked;
                if (!UpdateBase.CanBeDownloaded)
                    return CheckboxBehavior.NotAllowed;
                if (DisabledDueToInclusion)
                    return CheckboxBehavior.NotAllowed;

                var accessMode = ObjectFactory.GetInstance<IUpdateServiceAccessMode>();
                switch (accessMode.GetAccessMode())
                {
                    // In Cache mode only critical updates can be selected; a downloadable
                    // non-critical update gets NotAllowed. Modes not listed here fall through to
                    // Allowed.
                    case AccessMode.Cache:
                        return UpdateBase.IsCritical()
                                   ? CheckboxBehavior.Allowed
                                   : CheckboxBehavior.NotAllowed;
                    case AccessMode.View:
                    case AccessMode.SelfUpdate:
                        return CheckboxBehavior.NotAllowed;
                }
                return CheckboxBehavior.Allowed;
            }
        }
    }
}
