using System;
using System.Collections.Generic;
using System.Linq;

namespace TELRAVIK.UpdateWizard.Common
{
    // Placeholders each template receives (string.Format; a literal brace must be doubled):
    //   UpdateDescriptionType templates: {0} product, {1} new version, {2} installed versions
    //     joined by ", ". The sentence follows the catalogue description after one space.
    //   ProductExpressionType templates: {0} product name, {1} version, {2} max version.
    //   Standard_* and LVDriver_* templates: {0} product expression, {1} resolving-update list.
    //     The _Multiple twin is used when there are several resolving updates.
    //   UpdateList: {0} all but the last update, joined by ", "; {1} the last update (empty
    //     template: all joined by ", ").
    //   HiddenUpdate: {0} the name of a hidden update.
    //   ShowHiddenUpdatesLink: {0} the ShowHiddenUpdatesHelper text; appended after one space
    //     when a resolving update is hidden. ShowHiddenUpdatesHelper: no placeholders.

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
            string description = update.Description ?? string.Empty;
            string template = templates(update.DescriptionType);
            if (string.IsNullOrEmpty(template))
            {
                return description;
            }
            string sentence = string.Format(template, update.Product, update.Version, string.Join(", ", update.InstalledVersions));
            return description.Length > 0 ? description + " " + sentence : sentence;
        }

        public static string GenerateNotificationTitle(Notification notification, NotificationTextDelegate templates, ProductExpressionStringDelegate productExpressions)
        {
            if (!string.IsNullOrEmpty(notification.Title))
            {
                return notification.Title;
            }

            string product = string.Format(productExpressions(GetProductExpressionType(notification)) ?? string.Empty,
                notification.ProductName, notification.ProductVersion, notification.ProductMaxVersion);

            List<UpdateBase> resolving = notification.ResolvingUpdates;
            string hiddenTemplate = templates(NotificationTextType.HiddenUpdate);
            List<string> names = resolving.Select(u => u.Hidden && !string.IsNullOrEmpty(hiddenTemplate)
                ? string.Format(hiddenTemplate, u.GetDisplayName()) : u.GetDisplayName()).ToList();
            string listTemplate = templates(NotificationTextType.UpdateList);
            string list = names.Count < 2 || string.IsNullOrEmpty(listTemplate) ? string.Join(", ", names)
                : string.Format(listTemplate, string.Join(", ", names.Take(names.Count - 1)), names[names.Count - 1]);

            NotificationTextType textType = notification.TextType;
            NotificationTextType multiple;
            if (resolving.Count > 1 && Enum.TryParse(textType + "_Multiple", out multiple))
            {
                textType = multiple;
            }
            string title = string.Format(templates(textType) ?? string.Empty, product, list);

            if (resolving.Any(u => u.Hidden))
            {
                title += " " + string.Format(templates(NotificationTextType.ShowHiddenUpdatesLink) ?? string.Empty,
                    templates(NotificationTextType.ShowHiddenUpdatesHelper));
            }
            return title;
        }

        /// <summary>
        /// The expression shape follows the product fields, as Notification.ProductName describes.
        /// </summary>
        private static ProductExpressionType GetProductExpressionType(Notification notification)
        {
            if (string.IsNullOrEmpty(notification.ProductName))
            {
                return ProductExpressionType.Unknown;
            }
            bool hasMax = !string.IsNullOrEmpty(notification.ProductMaxVersion);
            Version version = null, max = null;
            if ((!string.IsNullOrEmpty(notification.ProductVersion) && !TryParseVersion(notification.ProductVersion, out version))
                || (hasMax && !TryParseVersion(notification.ProductMaxVersion, out max)))
            {
                return ProductExpressionType.UnknownExpression;
            }
            if (version != null && max != null)
            {
                return max < version ? ProductExpressionType.NameMinThroughMaxInverted : ProductExpressionType.NameMinThroughMax;
            }
            // A max version alone is read as no version.
            if (version == null)
            {
                return notification.ProductAndEarlier ? ProductExpressionType.NameAndAncestorAndEarlier
                    : notification.ProductAndLater ? ProductExpressionType.NameAndAncestorAndLater
                    : ProductExpressionType.NameAndAncestor;
            }
            return notification.ProductAndEarlier ? ProductExpressionType.NameVersionAndAncestorAndEarlier
                : notification.ProductAndLater ? ProductExpressionType.NameVersionAndAncestorAndLater
                : ProductExpressionType.NameVersionAndAncestor;
        }

        /// <summary>
        /// Accepts a bare major version ("2019") as well as System.Version's dotted forms.
        /// </summary>
        private static bool TryParseVersion(string text, out Version version)
        {
            return Version.TryParse(text.Contains(".") ? text : text + ".0", out version);
        }
    }
}
