namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Ranked by declaration order: a later value is more severe. Aliases join the names that
    /// the grid and the notification control use for the same severity.
    /// </summary>
    public enum NotificationSeverity
    {
        None,
        Info,
        Information,
        InformationOnly = Information,
        Announcement,
        Alert,
        Attention,
        Maintenance,
        Installation,
        Subscriptions,
        SoloXT = Subscriptions,
        Warning,
        RebootRequired,
        Incompatible,
        Blocking
    }
}
