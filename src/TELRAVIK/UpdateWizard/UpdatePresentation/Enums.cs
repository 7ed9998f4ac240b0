using System;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// The window's commands that the presenter enables; Elevation gates the install and
    /// selection commands.
    /// </summary>
    [Flags]
    public enum UIElements
    {
        None = 0,
        Elevation = 1,
        StartInstall = 2,
        SelectedItems = 4,
        ExportList = 8,
        SelectAllCritical = 16,
        SelectNone = 32,
        CheckForUpdates = 64,
        ShowHiddenUpdates = 128,
        Preferences = 256
    }

    public enum ProgressStatus
    {
        GatheringSystemInformation,
        CheckingForUpdates,
        ProcessingResults,
        CheckingForNotifications,
        Downloading
    }

    public enum ErrorType
    {
        ConnectionError
    }

    public enum RelaunchLocation
    {
        ListOfUpdates,
        OptionsPage
    }

    public enum UIMode
    {
        Normal,
        ReportUpdates
    }

    /// <summary>
    /// The window and the notification control name two of these differently; the aliases
    /// join them.
    /// </summary>
    public enum UserNotificationType
    {
        None,
        SelfUpdateRequired,
        SelfUpdateOptional,
        SelfUpdateAvailable = SelfUpdateOptional,
        NetworkError,
        ErrorMessage = NetworkError
    }
}
