namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Ranked by declaration order: a later value is more severe. The grid and the notification
    /// control name the same severities differently (both show the same icon for them); the
    /// aliases join those names.
    /// </summary>
    public enum NotificationSeverity
    {
        None,
        Announcement,
        Alert,
        Info = Alert,
        Attention,
        Information,
        InformationOnly = Information,
        Warning = Information,
        Maintenance,
        Installation,
        Subscriptions,
        SoloXT = Subscriptions,
        RebootRequired,
        Blocking,
        Incompatible = Blocking
    }
}
