// Stand-in for the operating system's task scheduler: the tasks are kept in
// scheduled-tasks.xml in the data folder; nothing starts them.
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Every call reloads the whole task list from the file and each change rewrites it, so
    /// separate instances share state only through the file. Tasks are matched by Name.
    /// </summary>
    [Pluggable("Default")]
    public class TaskScheduler : ITaskScheduler
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(List<SchedulableTask>));

        public SchedulableTask GetScheduledTaskInfo(string name)
        {
            // Returns the first task with that name, or the default value when none matches.
            return Load().Find(t => t.Name == name);
        }

        public void ScheduleTask(SchedulableTask task)
        {
            List<SchedulableTask> tasks = Load();
            // Same-named tasks are removed first, so scheduling again replaces the entry instead
            // of duplicating it, and the task moves to the end.
            tasks.RemoveAll(t => t.Name == task.Name);
            tasks.Add(task);
            Save(tasks);
        }

        public void DeleteTask(string name)
        {
            List<SchedulableTask> tasks = Load();
            // The file is rewritten only when something was removed; an unknown name leaves it
            // untouched and never creates it.
            if (tasks.RemoveAll(t => t.Name == name) > 0)
            {
                Save(tasks);
            }
        }

        public void Dispose()
        {
        }

        private static string FilePath
        {
            get { return UpdateConfig.GetDataFile("scheduled-tasks.xml"); }
        }

        private static List<SchedulableTask> Load()
        {
            // A missing file counts as an empty task list.
            if (!File.Exists(FilePath))
            {
                return new List<SchedulableTask>();
            }
            using (FileStream stream = File.OpenRead(FilePath))
            {
                return (List<SchedulableTask>)serializer.Deserialize(stream);
            }
        }

        private static void Save(List<SchedulableTask> tasks)
        {
            // Create truncates the file, so the whole list is written anew.
            using (FileStream stream = File.Create(FilePath))
            {
                serializer.Serialize(stream, tasks);
            }
        }
    }
}
