using System;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Builds update descriptions and notification titles from templates that the caller's
    /// delegates supply, so each client keeps its own wording.
    /// </summary>
    public static class TemplateTextGeneration
    {
        public enum UpdateDescriptionType
        {
            None,
            SideBySide,
            UpgradeMinorRevision,
            ServicePackMajorMinor,
            LTSPUpdate
        }

        public enum NotificationTextType
        {
            Standard_Resolvable,
            Standard_Resolvable_Multiple,
            Standard_AnotherUpdate,
            Standard_InstalledProduct,
            LVDriver_ReInstallOrUpdate,
            LVDriver_ReInstallOrUpdate_Multiple,
            LVDriver_Update,
            LVDriver_Update_Multiple,
            LVDriver_Reinstall,
            LVDriver_NotSupported,
            UpdateList,
            HiddenUpdate,
            ShowHiddenUpdatesLink,
            ShowHiddenUpdatesHelper
        }

        public enum ProductExpressionType
        {
            NameAndAncestor,
            NameAndAncestorAndEarlier,
            NameAndAncestorAndLater,
            NameVersionAndAncestor,
            NameVersionAndAncestorAndEarlier,
            NameVersionAndAncestorAndLater,
            NameMinThroughMax,
            NameMinThroughMaxInverted,
            Unknown,
            UnknownExpression
        }

        public delegate string UpdateDescriptionDelegate(UpdateDescriptionType templateType);

        public delegate string NotificationTextDelegate(NotificationTextType templateTextType);

        public delegate string ProductExpressionStringDelegate(ProductExpressionType expressionType);

        public static string GenerateUpdateDescription(UpdateBase update, UpdateDescriptionDelegate templates)
        {
            throw new NotImplementedException();
        }

        public static string GenerateNotificationTitle(Notification notification, NotificationTextDelegate templates, ProductExpressionStringDelegate productExpressions)
        {
            throw new NotImplementedException();
        }
    }
}
