/*
 * Stands in for the NuGet package TaskScheduler (Microsoft.Win32.TaskScheduler, the Windows Task Scheduler;
 * it does not work here). A plain stand-in: nothing runs a task by itself. Each registered task is kept
 * as one text file, <folder>/<task name>.txt under ~/.config/TalneZo-tasks ($XDG_CONFIG_HOME), holding
 * its folder, name, daily start time, the command line of its ExecAction and its description, so a user
 * can read the task and run its command line by hand (under Mono: mono + that line).
 * Only the members TalneZo calls: TaskService() with RootFolder, NewTask() and Dispose();
 * TaskFolder.CreateFolder(name, null, false), DeleteTask(name, false), RegisterTaskDefinition(name, definition);
 * TaskDefinition.RegistrationInfo, Settings, Triggers, Actions; DailyTrigger; ExecAction(path, arguments, workdir).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Win32.TaskScheduler
{
    public class TaskService : IDisposable
    {
        public TaskFolder RootFolder { get; } = new TaskFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TalneZo-tasks"), "");

        public TaskDefinition NewTask() => new TaskDefinition();

        public void Dispose() { }
    }

    public class TaskFolder
    {
        readonly string dir;

        public string Name { get; }

        internal TaskFolder(string dir, string name) { this.dir = dir; Name = name; }

        static string FileName(string name) => string.Concat(name.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));

        /// <summary>Creates the subfolder; an existing one is returned unless <paramref name="exceptionOnExists"/>.</summary>
        public TaskFolder CreateFolder(string subFolderName, string securityDescriptor, bool exceptionOnExists)
        {
            string sub = Path.Combine(dir, FileName(subFolderName));
            if (Directory.Exists(sub) && exceptionOnExists)
                throw new IOException("The folder '" + subFolderName + "' already exists.");
            Directory.CreateDirectory(sub);
            return new TaskFolder(sub, subFolderName);
        }

        public void DeleteTask(string name, bool exceptionOnNotExists)
        {
            string file = Path.Combine(dir, FileName(name) + ".txt");
            if (!File.Exists(file) && exceptionOnNotExists)
                throw new FileNotFoundException("The task '" + name + "' does not exist.", file);
            File.Delete(file);
        }

        /// <summary>Writes the task's file and returns its path.</summary>
        public string RegisterTaskDefinition(string name, TaskDefinition definition)
        {
            string file = Path.Combine(dir, FileName(name) + ".txt");
            File.WriteAllLines(file, new[] { "Folder: " + Name, "Name: " + name }
                .Concat(definition.Triggers.Select(t => "Daily from: " + t.StartBoundary.ToString("yyyy-MM-dd HH:mm") + ", every " + t.DaysInterval + " day(s)"))
                .Concat(definition.Actions.Select(a => "Command: " + a.Path + " " + a.Arguments))
                .Concat(new[] { "Description: " + definition.RegistrationInfo.Description }));
            return file;
        }
    }

    public class TaskDefinition
    {
        public RegistrationInfo RegistrationInfo { get; } = new RegistrationInfo();
        public TaskSettings Settings { get; } = new TaskSettings();
        public List<DailyTrigger> Triggers { get; } = new List<DailyTrigger>();
        public List<ExecAction> Actions { get; } = new List<ExecAction>();
    }

    public class RegistrationInfo
    {
        public string Description { get; set; }
        public string Source { get; set; }
        public string Author { get; set; }
        public DateTime Date { get; set; }
    }

    public class TaskSettings
    {
        public bool AllowDemandStart { get; set; }
        public bool Enabled { get; set; }
        public bool StartWhenAvailable { get; set; }
        public bool DisallowStartIfOnBatteries { get; set; }
    }

    public class DailyTrigger
    {
        public short DaysInterval { get; set; } = 1;
        public DateTime StartBoundary { get; set; }
    }

    public class ExecAction
    {
        public string Path { get; }
        public string Arguments { get; }

        public ExecAction(string path, string arguments, string workingDirectory)
        {
            Path = path; Arguments = arguments;
        }
    }
}
