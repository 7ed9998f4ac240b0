/*
 * Daily or weekly, with OnDaily as zero and OnWeekly as one.
 */
namespace TELRAVIK.UpdateWizard.Common
{
    public enum ScheduledExecutionFrequency
    {
        OnDaily,
        OnWeekly
    }
}
