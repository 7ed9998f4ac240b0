/*
 * Appends lines to a log file, with one lock serializing Open, Close and every write across
 * threads. Nothing is written until Open has succeeded and Enabled is true; otherwise log calls
 * are silently dropped. Each line is prefixed with the local time.
 */
using System;
using System.IO;
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Appends timestamped lines to the log file; writes only while enabled and open.
    /// </summary>
    [Pluggable("Default")]
    public class FileLogger : ILogger
    {
        private readonly object sync = new object();
        private StreamWriter writer;

        public bool Enabled { get; set; }

        public void Open(string path)
        {
            lock (sync)
            {
                // Any writer that is already open is released first, so calling Open again
                // switches files without leaving the old one open.
                Close();
                string folder = Path.GetDirectoryName(Path.GetFullPath(path));
                // This does nothing when the folder already exists.
                Directory.CreateDirectory(folder);
                // Append mode keeps earlier content, and AutoFlush pushes every line to the file
                // as it is written.
                writer = new StreamWriter(path, true) { AutoFlush = true };
            }
        }

        public void Close()
        {
            lock (sync)
            {
                if (writer != null)
                {
                    writer.Dispose();
                    writer = null;
                }
            }
        }

        public void Log(string message)
        {
            Write(message);
        }

        public void Log(string caption, string message)
        {
            Write(caption + ": " + message);
        }

        public void LogError(string message)
        {
            Write("ERROR: " + message);
        }

        private void Write(string line)
        {
            lock (sync)
            {
                if (Enabled && writer != null)
                {
                    // The stamp is year-month-day followed by the 24-hour time and a space.
                    writer.WriteLine("{0:yyyy-MM-dd HH:mm:ss} {1}", DateTime.Now, line);
                }
            }
        }
    }
}
