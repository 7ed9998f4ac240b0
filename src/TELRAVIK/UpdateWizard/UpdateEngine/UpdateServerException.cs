using System;

namespace TELRAVIK.UpdateWizard.UpdateEngine
{
    /// <summary>
    /// The update server could not be reached, or a download failed.
    /// </summary>
    public class UpdateServerException : Exception
    {
        public UpdateServerException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
