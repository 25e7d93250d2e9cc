// Plain stand-in for the Windows Task Scheduler (Microsoft.Win32.TaskScheduler): the called members only.
// Registered task definitions are kept in memory for the process, by name; nothing runs them.
using System;
using System.Collections.Generic;

namespace Microsoft.Win32.TaskScheduler
{
    public enum TaskCreation { Create = 2, Update = 4, CreateOrUpdate = 6 }
    public enum TaskLogonType { None, Password, S4U, InteractiveToken, Group, ServiceAccount, InteractiveTokenOrPassword }

    [Flags]
    public enum DaysOfTheWeek : short
    {
        Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64, AllDays = 127
    }

    [Flags]
    public enum MonthsOfTheYear : short
    {
        January = 1, February = 2, March = 4, April = 8, May = 16, June = 32, July = 64, August = 128,
        September = 256, October = 512, November = 1024, December = 2048, AllMonths = 4095
    }

    public class TaskService
    {
        internal static readonly Dictionary<string, Task> Registered = new Dictionary<string, Task>(StringComparer.OrdinalIgnoreCase);

        public TaskService() { }

        /// <summary>
        /// Connection arguments are ignored in this stub, unlike the real TaskService, which
        /// connects to the named server with the given credentials.
        /// </summary>
        public TaskService(string targetServer, string userName, string accountDomain, string password, bool forceV1) { }

        public TaskFolder RootFolder { get { return new TaskFolder(); } }

        public TaskDefinition NewTask() { return new TaskDefinition(); }
    }

    public class TaskFolder
    {
        public TaskCollection Tasks { get { return new TaskCollection(); } }

        public void DeleteTask(string name)
        {
            lock (TaskService.Registered)
                if (!TaskService.Registered.Remove(name))
                    throw new System.IO.FileNotFoundException("The task does not exist.", name);
        }

        public Task RegisterTaskDefinition(string path, TaskDefinition definition)
        {
            return RegisterTaskDefinition(path, definition, TaskCreation.CreateOrUpdate, null, null, TaskLogonType.InteractiveToken, null);
        }

        /// <summary>
        /// userId, password, logonType and sddl are ignored here, whereas the real method registers
        /// the task to run under that account, logon type and security descriptor; of the options
        /// only createType is checked, and only against the in-memory table.
        /// </summary>
        public Task RegisterTaskDefinition(string path, TaskDefinition definition, TaskCreation createType, string userId,
            string password, TaskLogonType logonType, string sddl)
        {
            Task task = new Task(path, definition);
            lock (TaskService.Registered)
            {
                bool exists = TaskService.Registered.ContainsKey(path);
                if (exists && (createType & TaskCreation.Update) == 0 || !exists && (createType & TaskCreation.Create) == 0)
                    throw new InvalidOperationException("Cannot register task " + path);
                TaskService.Registered[path] = task;
            }
            return task;
        }
    }

    public class TaskCollection
    {
        public Task this[string name]
        {
            get
            {
                lock (TaskService.Registered)
                {
                    Task t;
                    if (TaskService.Registered.TryGetValue(name, out t))
                        return t;
                }
                throw new ArgumentOutOfRangeException("name", "No task named " + name);
            }
        }
    }

    public class Task
    {
        internal Task(string name, TaskDefinition definition) { Name = name; Definition = definition; }

        public string Name { get; private set; }
        public TaskDefinition Definition { get; private set; }
    }

    public class TaskDefinition
    {
        public RegistrationInfo RegistrationInfo { get; } = new RegistrationInfo();
        public TriggerCollection Triggers { get; } = new TriggerCollection();
        public ActionCollection Actions { get; } = new ActionCollection();
    }

    public class RegistrationInfo
    {
        public string Author { get; set; }
        public string Description { get; set; }
    }

    public class TriggerCollection : List<Trigger> { }

    public class ActionCollection : List<Action> { }

    public class RepetitionPattern
    {
        public TimeSpan Interval { get; set; }
        public TimeSpan Duration { get; set; }
    }

    public abstract class Trigger
    {
        public DateTime StartBoundary { get; set; }
        public RepetitionPattern Repetition { get; } = new RepetitionPattern();
    }

    public class DailyTrigger : Trigger
    {
        public DailyTrigger(short daysInterval = 1) { DaysInterval = daysInterval; }
        public short DaysInterval { get; set; }
    }

    public class WeeklyTrigger : Trigger
    {
        public WeeklyTrigger(DaysOfTheWeek daysOfWeek = DaysOfTheWeek.Sunday, short weeksInterval = 1)
        {
            DaysOfWeek = daysOfWeek;
            WeeksInterval = weeksInterval;
        }
        public DaysOfTheWeek DaysOfWeek { get; set; }
        public short WeeksInterval { get; set; }
    }

    public class MonthlyTrigger : Trigger
    {
        public MonthlyTrigger(int dayOfMonth = 1, MonthsOfTheYear monthsOfYear = MonthsOfTheYear.AllMonths)
        {
            DaysOfMonth = new[] { dayOfMonth };
            MonthsOfYear = monthsOfYear;
        }
        public int[] DaysOfMonth { get; set; }
        public MonthsOfTheYear MonthsOfYear { get; set; }
    }

    public abstract class Action { }

    public class ExecAction : Action
    {
        public ExecAction(string path, string arguments = null, string workingDirectory = null)
        {
            Path = path;
            Arguments = arguments;
            WorkingDirectory = workingDirectory;
        }
        public string Path { get; set; }
        public string Arguments { get; set; }
        public string WorkingDirectory { get; set; }
    }
}
