using System;
using System.IO;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Claims a name for this process through a lock on a file in the temp folder; the lock is
    /// held until the process ends. (Under mono a named mutex is not seen by other processes.)
    /// </summary>
    public class SingleInstance
    {
        public enum Uniqueness
        {
            PerUser,
            PerMachine
        }

        private readonly FileStream lockFile;

        public SingleInstance(string name, Uniqueness uniqueness)
        {
            string fileName = uniqueness == Uniqueness.PerUser ? name + "-" + Environment.UserName : name;
            string path = Path.Combine(Path.GetTempPath(), fileName + ".lock");
            FileStream stream = null;
            try
            {
                stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                stream.Lock(0, 1);
                lockFile = stream;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // Another instance holds the lock (or the file belongs to another user).
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
        }

        /// <summary>
        /// True when this process obtained the lock.
        /// </summary>
        public bool IsPrimaryInstance()
        {
            return lockFile != null;
        }
    }
}
