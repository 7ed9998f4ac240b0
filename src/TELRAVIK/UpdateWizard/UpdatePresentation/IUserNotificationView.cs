using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    public delegate void UserNotificationClick(object sender);

    /// <summary>
    /// A notification bar: a user notification of the window, or an update's notification.
    /// </summary>
    public interface IUserNotificationView
    {
        UserNotificationClick OnButtonClick { get; set; }

        void SetNotificationToDisplay(UserNotificationType type);

        void SetNotificationToDisplay(Notification notification);
    }
}
