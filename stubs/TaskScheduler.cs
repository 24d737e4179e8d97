// Stand-in for Windows' Task Scheduler (the TaskScheduler package), compiled off Windows:
// a registered task is a text file named after it in $TASKS, else in temp.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Win32.TaskScheduler
{
    public class TaskService : IDisposable
    {
        public TaskFolder RootFolder { get; } = new();
        public TaskDefinition NewTask() => new();
        public void Dispose() { }
    }

    public class TaskFolder
    {
        static string PathOf(string name) => Path.Combine(Environment.GetEnvironmentVariable("TASKS") ?? Path.GetTempPath(), name);
        public TaskFolder Tasks => this;
        public bool Exists(string name) => File.Exists(PathOf(name));
        /// <summary>
        /// Only writes a text file and returns nothing, unlike the library, which registers with
        /// Windows and returns a Task.
        /// </summary>
        public void RegisterTaskDefinition(string name, TaskDefinition td) => File.WriteAllLines(PathOf(name),
            td.Triggers.Select(t => "Interval=" + t.Repetition.Interval).Concat(td.Actions.Select(a => a.Path + " " + a.Arguments))
                .Append("StartWhenAvailable=" + td.Settings.StartWhenAvailable).Append(td.RegistrationInfo.Description));
    }

    public class TaskDefinition
    {
        public RegistrationInfo RegistrationInfo { get; } = new();
        public TaskSettings Settings { get; } = new();
        public List<TimeTrigger> Triggers { get; } = new();
        public List<ExecAction> Actions { get; } = new();
    }

    public class RegistrationInfo { public string Description { get; set; } }
    public class TaskSettings { public bool StartWhenAvailable { get; set; } }
    public class TimeTrigger { public RepetitionPattern Repetition { get; } = new(); }
    public class RepetitionPattern { public TimeSpan Interval { get; set; } }
    public record ExecAction(string Path, string Arguments, string WorkingDirectory);
}
