/*
 * Names the kinds of software an update can be, listed alphabetically.
 */
namespace TELRAVIK.UpdateWizard.Common
{
    public enum UpdateSoftwareType
    {
        ADE,
        API,
        Application,
        Driver,
        Firmware,
        Module,
        Other,
        Runtime,
        Toolkit,
        Utility
    }
}
