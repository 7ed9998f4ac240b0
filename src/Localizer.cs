using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    /// <summary>
    /// This class contains logic for localizing text on controls.  Controls that wish
    /// to be localized MUST give themselves a name.  Localization happens based on a
    /// lookup into the .resx file with the key "Control_NameOfControl".
    /// </summary>
    public class Localizer
    {
        /// <summary>
        /// The base name must match the namespace and name of the Resources.resx file compiled into
        /// this assembly, or every lookup returns null and no text is localized.
        /// </summary>
        static ResourceManager manager = new ResourceManager("TELRAVIK.UpdateWizard.UpdateView.Properties.Resources", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Localizes the text on controls.  Call on the root control of your user control (like your form
        /// or usercontrol).
        /// </summary>
        /// <param name="control"></param>
        public static void Localize(Control control)
        {
            string newControlText = manager.GetString(string.Format("Control_{0}", control.Name));
            if (newControlText != null)
            {
                control.Text = newControlText;

                // special-case the link label, which may need localization for its link text as well
                if (control.GetType() == typeof(LinkLabel))
                {
                    string linkText = manager.GetString(string.Format("Control_{0}_Link", control.Name));
                    if (linkText != null)
                    {
                        // find out where the "{0}" in the text is, and set the link area to that location.
                        ((LinkLabel)control).LinkArea = new LinkArea(newControlText.IndexOf("{0}"), linkText.Length);
                        // Text is formatted only after LinkArea is computed, because the index has
                        // to be taken while the "{0}" placeholder is still present in the string.
                        control.Text = string.Format(newControlText, linkText);
                    }
                }                
            }

            // Recursion runs even when this control has no resource entry, so unnamed or
            // unlocalized containers still have their children localized.
            foreach (Control child in control.Controls)
            {
                Localize(child);
            }
        }
    }
}
