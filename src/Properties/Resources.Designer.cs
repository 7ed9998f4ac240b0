using System.Drawing;
using System.Resources;

namespace TELRAVIK.UpdateWizard.UpdateView.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx, written by hand in the shape of the generated
    /// class: one property per key.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("TELRAVIK.UpdateWizard.UpdateView.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceManager;
            }
        }

        private static string S(string name) => ResourceManager.GetString(name);

        internal static string AboutTitle => S("AboutTitle");
        internal static Bitmap AlertIcon => (Bitmap)ResourceManager.GetObject("AlertIcon");
        internal static string CheckingForNotifications => S("CheckingForNotifications");
        internal static string CheckingForUpdates_CheckingWeb => S("CheckingForUpdates_CheckingWeb");
        internal static string CheckingForUpdates_CollectingInformation => S("CheckingForUpdates_CollectingInformation");
        internal static string CheckingForUpdates_ProcessingResults => S("CheckingForUpdates_ProcessingResults");
        internal static string ConfirmExitWhileDownloading => S("ConfirmExitWhileDownloading");
        internal static string Control_aboutBarButtonItem => S("Control_aboutBarButtonItem");
        internal static string Control_adeSection => S("Control_adeSection");
        internal static string Control_alreadyIncludedLabelControl => S("Control_alreadyIncludedLabelControl");
        internal static string Control_apiSection => S("Control_apiSection");
        internal static string Control_applicationSection => S("Control_applicationSection");
        internal static string Control_checkForUpdatesBarButtonItem => S("Control_checkForUpdatesBarButtonItem");
        internal static string Control_driversAndUpdatesBarButtonItem => S("Control_driversAndUpdatesBarButtonItem");
        internal static string Control_driverSection => S("Control_driverSection");
        internal static string Control_editBarSubItem => S("Control_editBarSubItem");
        internal static string Control_exitBarButtonItem => S("Control_exitBarButtonItem");
        internal static string Control_exportListBarButtonItem => S("Control_exportListBarButtonItem");
        internal static string Control_fileBarSubItem => S("Control_fileBarSubItem");
        internal static string Control_firmwareSection => S("Control_firmwareSection");
        internal static string Control_helpBarSubItem => S("Control_helpBarSubItem");
        internal static string Control_helpContentsBarButtonItem => S("Control_helpContentsBarButtonItem");
        internal static string Control_moduleSection => S("Control_moduleSection");
        internal static string Control_mostRecentCheckText => S("Control_mostRecentCheckText");
        internal static string Control_mostRecentInstallText => S("Control_mostRecentInstallText");
        internal static string Control_noButton => S("Control_noButton");
        internal static string Control_noUpdateSelectedLabelControl => S("Control_noUpdateSelectedLabelControl");
        internal static string Control_optionsUserMessageLabel => S("Control_optionsUserMessageLabel");
        internal static string Control_otherSection => S("Control_otherSection");
        internal static string Control_preferencesBarButtonItem => S("Control_preferencesBarButtonItem");
        internal static string Control_privacyPolicyBarButtonItem => S("Control_privacyPolicyBarButtonItem");
        internal static string Control_referenceSection => S("Control_referenceSection");
        internal static string Control_runTimeSection => S("Control_runTimeSection");
        internal static string Control_selectAllCriticalBarButtonItem => S("Control_selectAllCriticalBarButtonItem");
        internal static string Control_selectNoneBarButtonItem => S("Control_selectNoneBarButtonItem");
        internal static string Control_showHiddenUpdatesBarCheckItem => S("Control_showHiddenUpdatesBarCheckItem");
        internal static string Control_toolkitSection => S("Control_toolkitSection");
        internal static string Control_updatesHiddenLabel => S("Control_updatesHiddenLabel");
        internal static string Control_utilitySection => S("Control_utilitySection");
        internal static string Control_yesButton => S("Control_yesButton");
        internal static string Copyright => S("Copyright");
        internal static Bitmap CriticalIcon => (Bitmap)ResourceManager.GetObject("CriticalIcon");
        internal static string CriticalIconTooltip => S("CriticalIconTooltip");
        internal static string CurrentDownloadStatus => S("CurrentDownloadStatus");
        internal static string CurrentUncompressingStatus => S("CurrentUncompressingStatus");
        internal static string DayDropDownEveryDay => S("DayDropDownEveryDay");
        internal static string DayDropDownFriday => S("DayDropDownFriday");
        internal static string DayDropDownMonday => S("DayDropDownMonday");
        internal static string DayDropDownSaturday => S("DayDropDownSaturday");
        internal static string DayDropDownSunday => S("DayDropDownSunday");
        internal static string DayDropDownThursday => S("DayDropDownThursday");
        internal static string DayDropDownTuesday => S("DayDropDownTuesday");
        internal static string DayDropDownWednesday => S("DayDropDownWednesday");
        internal static string DependentUpdatesMessage => S("DependentUpdatesMessage");
        internal static string DisallowedUpdatesMessage => S("DisallowedUpdatesMessage");
        internal static string Downloaded => S("Downloaded");
        internal static string Downloading_Initializing => S("Downloading_Initializing");
        internal static string DownloadSize => S("DownloadSize");
        internal static string DriversAndUpdatesUrl => S("DriversAndUpdatesUrl");
        internal static string Error_Unknown_Description => S("Error_Unknown_Description");
        internal static string Error_Unknown_Title => S("Error_Unknown_Title");
        internal static string ErrorContactSupportLinkText => S("ErrorContactSupportLinkText");
        internal static string Gigabyte => S("Gigabyte");
        internal static string GuestAccountBlocked => S("GuestAccountBlocked");
        internal static string HideUpdateText => S("HideUpdateText");
        internal static string HourDropDown1 => S("HourDropDown1");
        internal static string HourDropDown10 => S("HourDropDown10");
        internal static string HourDropDown11 => S("HourDropDown11");
        internal static string HourDropDown12 => S("HourDropDown12");
        internal static string HourDropDown13 => S("HourDropDown13");
        internal static string HourDropDown14 => S("HourDropDown14");
        internal static string HourDropDown15 => S("HourDropDown15");
        internal static string HourDropDown16 => S("HourDropDown16");
        internal static string HourDropDown17 => S("HourDropDown17");
        internal static string HourDropDown18 => S("HourDropDown18");
        internal static string HourDropDown19 => S("HourDropDown19");
        internal static string HourDropDown2 => S("HourDropDown2");
        internal static string HourDropDown20 => S("HourDropDown20");
        internal static string HourDropDown21 => S("HourDropDown21");
        internal static string HourDropDown22 => S("HourDropDown22");
        internal static string HourDropDown23 => S("HourDropDown23");
        internal static string HourDropDown24 => S("HourDropDown24");
        internal static string HourDropDown3 => S("HourDropDown3");
        internal static string HourDropDown4 => S("HourDropDown4");
        internal static string HourDropDown5 => S("HourDropDown5");
        internal static string HourDropDown6 => S("HourDropDown6");
        internal static string HourDropDown7 => S("HourDropDown7");
        internal static string HourDropDown8 => S("HourDropDown8");
        internal static string HourDropDown9 => S("HourDropDown9");
        internal static string IEVersionRequired => S("IEVersionRequired");
        internal static string IncompatibilitiesPrompt_Critical => S("IncompatibilitiesPrompt_Critical");
        internal static string IncompatibilitiesPrompt_Warning => S("IncompatibilitiesPrompt_Warning");
        internal static string Incompatibility_Expr_HiddenUpdate => S("Incompatibility_Expr_HiddenUpdate");
        internal static string Incompatibility_Expr_Name => S("Incompatibility_Expr_Name");
        internal static string Incompatibility_Expr_NameAndEarlier => S("Incompatibility_Expr_NameAndEarlier");
        internal static string Incompatibility_Expr_NameAndLater => S("Incompatibility_Expr_NameAndLater");
        internal static string Incompatibility_Expr_NameMinThroughMax => S("Incompatibility_Expr_NameMinThroughMax");
        internal static string Incompatibility_Expr_NameMinThroughMaxInverted => S("Incompatibility_Expr_NameMinThroughMaxInverted");
        internal static string Incompatibility_Expr_NameVer => S("Incompatibility_Expr_NameVer");
        internal static string Incompatibility_Expr_NameVerAndEarlier => S("Incompatibility_Expr_NameVerAndEarlier");
        internal static string Incompatibility_Expr_NameVerAndLater => S("Incompatibility_Expr_NameVerAndLater");
        internal static string Incompatibility_Expr_Unknown => S("Incompatibility_Expr_Unknown");
        internal static string Incompatibility_Expr_UnknownExpression => S("Incompatibility_Expr_UnknownExpression");
        internal static string Incompatibility_Expr_UpdateList => S("Incompatibility_Expr_UpdateList");
        internal static string Incompatibility_LVDriver_NotSupported => S("Incompatibility_LVDriver_NotSupported");
        internal static string Incompatibility_LVDriver_Reinstall => S("Incompatibility_LVDriver_Reinstall");
        internal static string Incompatibility_LVDriver_ReinstallOrUpdate => S("Incompatibility_LVDriver_ReinstallOrUpdate");
        internal static string Incompatibility_LVDriver_ReinstallOrUpdate_Multiple => S("Incompatibility_LVDriver_ReinstallOrUpdate_Multiple");
        internal static string Incompatibility_LVDriver_Update => S("Incompatibility_LVDriver_Update");
        internal static string Incompatibility_LVDriver_Update_Multiple => S("Incompatibility_LVDriver_Update_Multiple");
        internal static string Incompatibility_MenuItem => S("Incompatibility_MenuItem");
        internal static string Incompatibility_ShowHiddenUpdates => S("Incompatibility_ShowHiddenUpdates");
        internal static string Incompatibility_Standard_AnotherUpdate => S("Incompatibility_Standard_AnotherUpdate");
        internal static string Incompatibility_Standard_InstalledProduct => S("Incompatibility_Standard_InstalledProduct");
        internal static string Incompatibility_Standard_Resolvable => S("Incompatibility_Standard_Resolvable");
        internal static string Incompatibility_Standard_Resolvable_Multiple => S("Incompatibility_Standard_Resolvable_Multiple");
        internal static string Kilobyte => S("Kilobyte");
        internal static Bitmap LockIcon => (Bitmap)ResourceManager.GetObject("LockIcon");
        internal static string Megabyte => S("Megabyte");
        internal static string MultipleItemsSelectedNoSizeStatus => S("MultipleItemsSelectedNoSizeStatus");
        internal static string MultipleItemsSelectedStatus => S("MultipleItemsSelectedStatus");
        internal static string MultipleUpdatesHidden => S("MultipleUpdatesHidden");
        internal static Bitmap ni_logo => (Bitmap)ResourceManager.GetObject("ni_logo");
        internal static string NoItemsSelectedStatus => S("NoItemsSelectedStatus");
        internal static string NoUpdatesFound => S("NoUpdatesFound");
        internal static string OverallDownloadStatus => S("OverallDownloadStatus");
        internal static string OverallDownloadStatusNoTime => S("OverallDownloadStatusNoTime");
        internal static string OverallUncompressStatus => S("OverallUncompressStatus");
        internal static string PreferencesChangeDetectedMessage => S("PreferencesChangeDetectedMessage");
        internal static string RequiredUpdatesMessage => S("RequiredUpdatesMessage");
        internal static string SaveErrorString => S("SaveErrorString");
        internal static string SaveErrorTitle => S("SaveErrorTitle");
        internal static string SaveFileDialogFilters => S("SaveFileDialogFilters");
        internal static string SaveGeneralError => S("SaveGeneralError");
        internal static string ServerAdminRequired => S("ServerAdminRequired");
        internal static string SingleItemSelectedNoSizeStatus => S("SingleItemSelectedNoSizeStatus");
        internal static string SingleItemSelectedStatus => S("SingleItemSelectedStatus");
        internal static string SingleUpdateHidden => S("SingleUpdateHidden");
        internal static string SspIconTooltip => S("SspIconTooltip");
        internal static string SspServiceExpired => S("SspServiceExpired");
        internal static string SspServiceExpiredMoreInfoURL => S("SspServiceExpiredMoreInfoURL");
        internal static string SspServiceNotFound => S("SspServiceNotFound");
        internal static string SspServiceNotFoundMoreInfoURL => S("SspServiceNotFoundMoreInfoURL");
        internal static string Terabyte => S("Terabyte");
        internal static Bitmap top_background => (Bitmap)ResourceManager.GetObject("top_background");
        internal static string UnknownSize => S("UnknownSize");
        internal static string UpdateActionsDropDown_All => S("UpdateActionsDropDown_All");
        internal static string UpdateActionsDropDown_Critical => S("UpdateActionsDropDown_Critical");
        internal static string UpdateDescriptionTemplate_ServicePack => S("UpdateDescriptionTemplate_ServicePack");
        internal static string UpdateDescriptionTemplate_SideBySide => S("UpdateDescriptionTemplate_SideBySide");
        internal static string UpdateDescriptionTemplate_TestStandSP => S("UpdateDescriptionTemplate_TestStandSP");
        internal static string UpdateDescriptionTemplate_Upgrade => S("UpdateDescriptionTemplate_Upgrade");
        internal static string UpdateIndicator_New => S("UpdateIndicator_New");
        internal static string UpdateIndicator_Urgent => S("UpdateIndicator_Urgent");
        internal static string UpdateListSectionTitle_Critical => S("UpdateListSectionTitle_Critical");
        internal static string UpdateListSectionTitle_Other => S("UpdateListSectionTitle_Other");
        internal static string UpdateListSectionTitle_ServicePack => S("UpdateListSectionTitle_ServicePack");
        internal static string UpdateListSectionTitle_Upgrade => S("UpdateListSectionTitle_Upgrade");
        internal static string UpdateListSectionTitle_Urgent => S("UpdateListSectionTitle_Urgent");
        internal static string UpdateServiceDialogTitle => S("UpdateServiceDialogTitle");
        internal static Bitmap Urgent => (Bitmap)ResourceManager.GetObject("Urgent");
        internal static Bitmap us_logo => (Bitmap)ResourceManager.GetObject("us_logo");
        internal static string UserNotification_Button_Details => S("UserNotification_Button_Details");
        internal static string UserNotification_Button_TryAgain => S("UserNotification_Button_TryAgain");
        internal static string UserNotification_Button_Update => S("UserNotification_Button_Update");
        internal static string UserNotification_NetworkError => S("UserNotification_NetworkError");
        internal static string UserNotification_SelfUpdateOptional => S("UserNotification_SelfUpdateOptional");
        internal static string UserNotification_SelfUpdateOptional_InfoOnly => S("UserNotification_SelfUpdateOptional_InfoOnly");
        internal static string UserNotification_SelfUpdateRequired => S("UserNotification_SelfUpdateRequired");
        internal static string UserNotification_SelfUpdateRequired_InfoOnly => S("UserNotification_SelfUpdateRequired_InfoOnly");
        internal static string Warning_launchOptionsDialog => S("Warning_launchOptionsDialog");
        internal static Bitmap WarningIcon => (Bitmap)ResourceManager.GetObject("WarningIcon");
        internal static string WarningIconTooltip => S("WarningIconTooltip");
    }
}
