namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Sunday to Saturday match System.DayOfWeek; EveryDay is 7.
    /// </summary>
    public enum OptionsScheduleDays
    {
        Sunday = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 3,
        Thursday = 4,
        Friday = 5,
        Saturday = 6,
        EveryDay = 7
    }
}
