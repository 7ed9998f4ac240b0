/*
 * All updates or only critical ones, with AllUpdates as zero.
 */
namespace TELRAVIK.UpdateWizard.Common
{
    public enum OptionsUpdateSelection
    {
        AllUpdates,
        CriticalUpdates
    }
}
