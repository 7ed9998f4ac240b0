/*
 * Reads the access mode from UpdateConfig and counts every mode except View, SelfUpdate and
 * Disabled as enabled; the presenter adds Elevation only when it is enabled.
 */
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    [Pluggable("Default")]
    public class UpdateServiceAccessMode : IUpdateServiceAccessMode
    {
        public AccessMode GetAccessMode()
        {
            return UpdateConfig.AccessMode;
        }

        public bool IsEnabled()
        {
            AccessMode mode = GetAccessMode();
            return mode != AccessMode.View && mode != AccessMode.SelfUpdate && mode != AccessMode.Disabled;
        }
    }
}
