/*
 * Two error codes, numbered zero and one in declared order.
 */
namespace TELRAVIK.UpdateWizard.Common
{
    public enum ErrorCode
    {
        UpdateUIUnhandledException,
        UpdateUIThreadException
    }
}
