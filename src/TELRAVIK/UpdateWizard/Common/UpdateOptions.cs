/*
 * The options are read once in the constructor into a single Values object, and every setter
 * writes that whole object back to the file at once. Getters read only from memory, so file
 * changes made after construction are not seen. The list getters hand out the held list itself:
 * changing it alters memory but is not saved until a list is assigned through the setter. Load
 * falls back to the defaults when the file cannot be read or parsed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Kept in options.xml in the data folder. The lists are returned as they are held; assign a
    /// changed list back to save it.
    /// </summary>
    [Pluggable("Default")]
    public class UpdateOptions : IUpdateOptions
    {
        /// <summary>
        /// One serializer is built for the type and shared by all instances.
        /// </summary>
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(Values));
        private readonly Values values;

        public UpdateOptions()
        {
            values = Load();
        }

        public bool ScheduledChecking
        {
            get { return values.ScheduledChecking; }
            // Each setter saves the full set, so setting ScheduleHour and then ScheduleDay writes
            // the file twice.
            set { values.ScheduledChecking = value; Save(); }
        }

        public OptionsScheduleDays ScheduleDay
        {
            get { return values.ScheduleDay; }
            set { values.ScheduleDay = value; Save(); }
        }

        public int ScheduleHour
        {
            get { return values.ScheduleHour; }
            set { values.ScheduleHour = value; Save(); }
        }

        public OptionsUpdateSelection UpdateSelection
        {
            get { return values.UpdateSelection; }
            set { values.UpdateSelection = value; Save(); }
        }

        public Rectangle WindowBounds
        {
            get { return values.WindowBounds; }
            set { values.WindowBounds = value; Save(); }
        }

        public bool WindowMaximized
        {
            get { return values.WindowMaximized; }
            set { values.WindowMaximized = value; Save(); }
        }

        public List<string> HiddenUpdates
        {
            get { return values.HiddenUpdates; }
            // Assigning null stores an empty list instead.
            set { values.HiddenUpdates = value ?? new List<string>(); Save(); }
        }

        public List<string> DisplayedUpdates
        {
            get { return values.DisplayedUpdates; }
            set { values.DisplayedUpdates = value ?? new List<string>(); Save(); }
        }

        private static string FilePath
        {
            get { return UpdateConfig.GetDataFile("options.xml"); }
        }

        /// <summary>
        /// A missing or unreadable file gives the defaults.
        /// </summary>
        private static Values Load()
        {
            try
            {
                using (FileStream stream = File.OpenRead(FilePath))
                {
                    // A missing file or folder throws an IOException, and malformed XML surfaces
                    // from Deserialize as InvalidOperationException. Both are caught below, and
                    // any other exception propagates.
                    return (Values)serializer.Deserialize(stream);
                }
            }
            catch (Exception e) when (e is IOException || e is InvalidOperationException)
            {
                return new Values();
            }
        }

        private void Save()
        {
            // A failed write propagates out of the setter after the in-memory value has already
            // changed.
            using (FileStream stream = File.Create(FilePath))
            {
                serializer.Serialize(stream, values);
            }
        }

        /// <summary>
        /// The stored form of the options, with their defaults.
        /// </summary>
        [XmlRoot("Options")]
        public class Values
        {
            public bool ScheduledChecking;
            public OptionsScheduleDays ScheduleDay = OptionsScheduleDays.EveryDay;
            /// <summary>
            /// Elements absent from the file keep these initial values, because the serializer
            /// assigns only what it reads. With no file, checks are off, every day at hour 12,
            /// critical updates only.
            /// </summary>
            public int ScheduleHour = 12;
            public OptionsUpdateSelection UpdateSelection = OptionsUpdateSelection.CriticalUpdates;
            /// <summary>
            /// Empty bounds are the default when no window position has been saved.
            /// </summary>
            public Rectangle WindowBounds = Rectangle.Empty;
            public bool WindowMaximized;
            public List<string> HiddenUpdates = new List<string>();
            public List<string> DisplayedUpdates = new List<string>();
        }
    }
}
