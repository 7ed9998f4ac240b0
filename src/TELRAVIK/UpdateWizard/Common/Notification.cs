using System.Collections.Generic;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// A notice attached to an update: an incompatibility from the catalogue, a missing
    /// service programme entitlement or a browser requirement.
    /// </summary>
    public class Notification
    {
        public Notification(UpdateNotificationType type)
        {
            Type = type;
            Description = string.Empty;
            ResolvingUpdates = new List<UpdateBase>();
        }

        public UpdateNotificationType Type { get; private set; }

        public NotificationSeverity Severity { get; set; }

        /// <summary>
        /// When set, the title is shown as it is; otherwise it is generated from TextType.
        /// </summary>
        public string Title { get; set; }

        public string Url { get; set; }

        public string Description { get; set; }

        public TemplateTextGeneration.NotificationTextType TextType { get; set; }

        /// <summary>
        /// The product the notice is about. Its shape picks the product expression:
        /// no name: Unknown; a version that does not parse: UnknownExpression;
        /// no version: NameAndAncestor (AndEarlier/AndLater by the flags);
        /// a version only: NameVersionAndAncestor (AndEarlier/AndLater by the flags);
        /// a version and a max version: NameMinThroughMax, or ...Inverted when max is lower.
        /// </summary>
        public string ProductName { get; set; }

        public string ProductVersion { get; set; }

        public string ProductMaxVersion { get; set; }

        public bool ProductAndEarlier { get; set; }

        public bool ProductAndLater { get; set; }

        /// <summary>
        /// Updates that resolve the notice when installed.
        /// </summary>
        public List<UpdateBase> ResolvingUpdates { get; private set; }
    }
}
