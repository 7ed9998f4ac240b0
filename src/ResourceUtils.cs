/*
 * Supplies the update view's user-facing text and button decoration: the service dialog title, a
 * shield image for buttons whose action needs elevation, and update descriptions and notification
 * titles. The two public text methods hand TemplateTextGeneration callbacks that map its
 * template-type enums to this project's resource strings. The generator picks the template kind it
 * needs and calls back to get the matching format. Any enum value these callbacks do not list
 * yields string.Empty rather than an exception. The StructureMap Pluggable attribute registers the
 * class under the name "UpdateView".
 */
using System;
using System.Windows.Forms;
using System.Resources;
using DevExpress.XtraEditors;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdateView
{
	[Pluggable("UpdateView")]
	public class ResourceUtils : ResourceUtilsBase
	{
		/// <summary>
		/// Overrides the base member so code working through ResourceUtilsBase gets this view's own
		/// dialog title resource.
		/// </summary>
		public override string UpdateServiceName
		{
			get { return Properties.Resources.UpdateServiceDialogTitle; }
		}

		/// <summary>
		/// The shield image is added only on Vista or later and only while the process is not
		/// elevated, so on older systems or an elevated process the button keeps whatever image it
		/// already had.
		/// </summary>
		public static void SetShieldIcon(ref SimpleButton button)
		{
			// Do not set the shield icon if the OS is pre-Vista.
			// Also do not set the shield icon if we're already elevated.
			if (OSUtils.IsVistaOrLater() && !OSUtils.IsElevated())
			{
				// Assigning here replaces any image previously set on the button.
				button.Image = UIUtils.GetShieldIcon();
			}
		}

		/// <summary>
		/// This method has been customized for the Update Service.  It incorporates some human-written
		/// text that compares the currently installed versions of a dependency with the version(s) required
		/// by a given update.
		/// </summary>
		public static string GetUpdateDisplayDescription(UpdateBase update)
		{
			// The delegate is the callback through which the generator asks for a format string
			// for the description kind it has chosen, so wording stays in this project's
			// resources.
			return TemplateTextGeneration.GenerateUpdateDescription(update, new TemplateTextGeneration.UpdateDescriptionDelegate(GetUpdateDescriptionTemplateStringFormat));
		}

		public static string GetNotificationTitle(Notification notification)
		{
			// Two callbacks are passed: one returns the sentence templates for the notification as
			// a whole, the other returns the phrasings for product and version expressions placed
			// inside those sentences.
			return TemplateTextGeneration.GenerateNotificationTitle(notification, new TemplateTextGeneration.NotificationTextDelegate(GetNotificationTemplateStringFormat), new TemplateTextGeneration.ProductExpressionStringDelegate(GetProductExpressionStringFormat));
		}

		#region string formatting methods

		private static string GetUpdateDescriptionTemplateStringFormat(TemplateTextGeneration.UpdateDescriptionType templateType)
		{
			// Only four description kinds have templates here; the generator gets an empty string
			// for any other kind.
			switch (templateType)
			{
				// return the resource strings for the different text structures specific to this client
				case TemplateTextGeneration.UpdateDescriptionType.SideBySide:
					return Properties.Resources.UpdateDescriptionTemplate_SideBySide;
				case TemplateTextGeneration.UpdateDescriptionType.UpgradeMinorRevision:
					return Properties.Resources.UpdateDescriptionTemplate_Upgrade;
				case TemplateTextGeneration.UpdateDescriptionType.ServicePackMajorMinor:
					return Properties.Resources.UpdateDescriptionTemplate_ServicePack;
				case TemplateTextGeneration.UpdateDescriptionType.LTSPUpdate:
					return Properties.Resources.UpdateDescriptionTemplate_TestStandSP;
				default:
					return string.Empty;
			}	
		}

		private static string GetNotificationTemplateStringFormat(TemplateTextGeneration.NotificationTextType templateTextType)
		{
			// Used only by the ShowHiddenUpdatesHelper case.
			string buttonText;

			switch (templateTextType)
			{
				case (TemplateTextGeneration.NotificationTextType.Standard_Resolvable):
					return Properties.Resources.Incompatibility_Standard_Resolvable;

				case (TemplateTextGeneration.NotificationTextType.Standard_Resolvable_Multiple):
					return Properties.Resources.Incompatibility_Standard_Resolvable_Multiple;

				case (TemplateTextGeneration.NotificationTextType.Standard_AnotherUpdate):
					return Properties.Resources.Incompatibility_Standard_AnotherUpdate;

				case (TemplateTextGeneration.NotificationTextType.Standard_InstalledProduct):
					return Properties.Resources.Incompatibility_Standard_InstalledProduct;

				case (TemplateTextGeneration.NotificationTextType.LVDriver_ReInstallOrUpdate):
					return Properties.Resources.Incompatibility_LVDriver_ReinstallOrUpdate;

				case (TemplateTextGeneration.NotificationTextType.LVDriver_ReInstallOrUpdate_Multiple):
					return Properties.Resources.Incompatibility_LVDriver_ReinstallOrUpdate_Multiple;

				case (TemplateTextGeneration.NotificationTextType.LVDriver_Update):
					return Properties.Resources.Incompatibility_LVDriver_Update;

				case (TemplateTextGeneration.NotificationTextType.LVDriver_Update_Multiple):
					return Properties.Resources.Incompatibility_LVDriver_Update_Multiple;

				case (TemplateTextGeneration.NotificationTextType.LVDriver_Reinstall):
					return Properties.Resources.Incompatibility_LVDriver_Reinstall;

				case (TemplateTextGeneration.NotificationTextType.LVDriver_NotSupported):
					return Properties.Resources.Incompatibility_LVDriver_NotSupported;

				case (TemplateTextGeneration.NotificationTextType.UpdateList):
					return Properties.Resources.Incompatibility_Expr_UpdateList;

				case (TemplateTextGeneration.NotificationTextType.HiddenUpdate):
					return Properties.Resources.Incompatibility_Expr_HiddenUpdate;

				case (TemplateTextGeneration.NotificationTextType.ShowHiddenUpdatesLink):
					return Properties.Resources.Incompatibility_ShowHiddenUpdates;

				case (TemplateTextGeneration.NotificationTextType.ShowHiddenUpdatesHelper):
					// The first Format inserts the menu-item resource verbatim inside bold tags,
					// so any placeholders in that resource survive for the second Format.
					buttonText = string.Format("<b>{0}</b>", Properties.Resources.Incompatibility_MenuItem); // bold the text
					// The resource is used as a format with two arguments, the Edit menu caption
					// and the show-hidden-updates item caption. Ampersands mark mnemonic keys in
					// those captions and are stripped for display. With a format "{0} > {1}" and
					// captions "&Edit" and "Show &Hidden", the result is "<b>Edit > Show
					// Hidden</b>".
					return string.Format(buttonText, Properties.Resources.Control_editBarSubItem.Replace("&", ""), Properties.Resources.Control_showHiddenUpdatesBarCheckItem.Replace("&", "")); // remove the ampersands

				default:
					return string.Empty;
			}
		}

		private static string GetProductExpressionStringFormat(TemplateTextGeneration.ProductExpressionType expressionType)
		{
			// There is no default branch, so any unlisted expression type falls through to the
			// empty string returned after the switch.
			switch (expressionType)
			{
				case (TemplateTextGeneration.ProductExpressionType.NameAndAncestor):
					return Properties.Resources.Incompatibility_Expr_Name;

				case (TemplateTextGeneration.ProductExpressionType.NameAndAncestorAndEarlier):
					return Properties.Resources.Incompatibility_Expr_NameAndEarlier;

				case (TemplateTextGeneration.ProductExpressionType.NameAndAncestorAndLater):
					return Properties.Resources.Incompatibility_Expr_NameAndLater;

				case (TemplateTextGeneration.ProductExpressionType.NameVersionAndAncestor):
					return Properties.Resources.Incompatibility_Expr_NameVer;

				case (TemplateTextGeneration.ProductExpressionType.NameVersionAndAncestorAndEarlier):
					return Properties.Resources.Incompatibility_Expr_NameVerAndEarlier;

				case (TemplateTextGeneration.ProductExpressionType.NameVersionAndAncestorAndLater):
					return Properties.Resources.Incompatibility_Expr_NameVerAndLater;

				// Covers a version range from a minimum to a maximum; the Inverted case below has
				// its own template.
				case (TemplateTextGeneration.ProductExpressionType.NameMinThroughMax):
					return Properties.Resources.Incompatibility_Expr_NameMinThroughMax;

				case (TemplateTextGeneration.ProductExpressionType.NameMinThroughMaxInverted):
					return Properties.Resources.Incompatibility_Expr_NameMinThroughMaxInverted;

				// Unknown and UnknownExpression are separate kinds, and each has its own resource
				// text.
				case (TemplateTextGeneration.ProductExpressionType.Unknown):
					return Properties.Resources.Incompatibility_Expr_Unknown;

				case (TemplateTextGeneration.ProductExpressionType.UnknownExpression):
					return Properties.Resources.Incompatibility_Expr_UnknownExpression;
			}

			return string.Empty;
		}

		#endregion
	}
}
