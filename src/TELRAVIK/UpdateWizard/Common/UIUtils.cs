using System.Drawing;

namespace TELRAVIK.UpdateWizard.Common
{
    public static class UIUtils
    {
        /// <summary>
        /// The shield that marks an action needing administrator rights.
        /// </summary>
        public static Image GetShieldIcon()
        {
            return SystemIcons.Shield.ToBitmap();
        }
    }
}
