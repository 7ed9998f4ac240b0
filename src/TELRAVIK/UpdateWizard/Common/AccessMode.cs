/*
 * Seven access modes, numbered from zero with Full first.
 */
namespace TELRAVIK.UpdateWizard.Common
{
    public enum AccessMode
    {
        Full,
        Disabled,
        AutomaticCheck,
        AutomaticInstall,
        Cache,
        View,
        SelfUpdate
    }
}
