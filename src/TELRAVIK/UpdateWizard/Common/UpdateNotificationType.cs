/*
 * Three notification kinds, numbered from zero in declared order.
 */
namespace TELRAVIK.UpdateWizard.Common
{
    public enum UpdateNotificationType
    {
        Incompatibility,
        SoloXTRequired,
        IERequired
    }
}
