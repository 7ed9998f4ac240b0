/*
 * Abstract base; subclasses supply UpdateServiceName for IResourceUtils.
 */
namespace TELRAVIK.UpdateWizard.Common
{
    public abstract class ResourceUtilsBase : IResourceUtils
    {
        public abstract string UpdateServiceName { get; }
    }
}
