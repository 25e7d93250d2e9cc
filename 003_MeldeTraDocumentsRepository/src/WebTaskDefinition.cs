/*
 * Describes a recurring cube rebuild and turns it into a Windows scheduled task through the Task
 * Scheduler Managed Wrapper. GenerateTask connects to the local Task Scheduler, as User when one
 * is set. It reuses the definition of an existing task named TaskId or starts a new one, and
 * replaces its triggers with a single daily, weekly or monthly trigger built from the fields. It
 * then registers an action that runs BuildCube.exe from the given folder with TaskId as its
 * argument. DeleteTask removes the task of that name, connecting with User and Password.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;

using System.Management;

using System.Xml.Serialization;
using MeldeTra.Tools;


using Microsoft.Win32.TaskScheduler;

using CubeBuilder;
using EldaRex.Forms;


namespace MeldeTra.Documents.Repository
{
    public class WebTaskDefinition
    {
        public string RepositoryId = "";
        public string TaskId;

        public DateTime StartDate;
        public TriggerType Type;
        /// <summary>
        /// Minutes between repeats; repetition is set only when this is above zero, and
        /// RepeatDuration then bounds it.
        /// </summary>
        public int RepeatInterval;
        public int RepeatDuration;

        /// <summary>
        /// Index i stands for day i+1 of the month, so index 0 is day 1 and index 30 is day 31.
        /// </summary>
        public bool[] DayOfMonth = new bool[31];
        /// <summary>
        /// Index i becomes flag bit 2^i of the wrapper's DaysOfTheWeek mask when the weekly trigger
        /// is built.
        /// </summary>
        public bool[] DayOfWeek = new bool[7];
        
        public string User;
        public string Password;
        public UseCredentials Credentials;
        

        public enum TriggerType { Daily = 0, Weekly = 1, Monthly = 2 }
        public enum UseCredentials { Default = 0, Credentials = 1, None = 2 }

        /// <summary>
        /// The local Task Scheduler (an empty server name), as User when one is set: "domain\name"
        /// or a name with an empty domain. Without a user, as the current account.
        /// </summary>
        private TaskService ConnectTaskService()
        {
            if (string.IsNullOrEmpty(User))
                return new TaskService();
            Credentials account = new Credentials(User, Password);
            return new TaskService("", account.Name, account.Domain, account.Password, false);
        }

        public bool DeleteTask()
        {
            TaskService ts = ConnectTaskService();

            TaskFolder tf = ts.RootFolder;
            tf.DeleteTask(TaskId);
            return true;
        }
        
        public bool GenerateTask(string execPath)
        {
            TaskService ts = ConnectTaskService();

            TaskFolder tf = ts.RootFolder;

            Task task = null;
            // A lookup that fails throws rather than yielding a task; the exception is swallowed
            // so task stays null and a new definition is created.
            try
            {
                task = tf.Tasks[this.TaskId];
            }
            catch { }
            
            TaskDefinition td; 
            
            if (task != null)
            {
                td = task.Definition;
            }
            else
            {
                td = ts.NewTask();
            }

            td.RegistrationInfo.Author = "MeldeTra Systems";
            td.RegistrationInfo.Description = "MeldeTra Systems Cube Build Scheduler";
            // Triggers and actions are cleared so that re-saving a schedule replaces the old
            // trigger and build action instead of adding others.
            td.Triggers.Clear();
            td.Actions.Clear();

            Trigger trg = null;

            switch (Type)
            {
                case TriggerType.Daily:
                    
                    trg = new DailyTrigger(1);
                    break;
                case TriggerType.Weekly:
                    int dow = 0;
                    for (int i = 0; i < DayOfWeek.Length; i++)
                    {
                        if (DayOfWeek[i])
                        {
                            // Example: DayOfWeek[1] and DayOfWeek[3] set gives dow = 2 | 8 = 10.
                            dow = dow | (int)Math.Pow(2, i);
                        }
                    }

                    DaysOfTheWeek dots;
                    if (dow > 0)
                    {
                        dots = (DaysOfTheWeek)(short)dow;
                    }
                    else
                    {
                        // With no day selected, the weekly trigger falls back to Monday so it
                        // never gets an empty mask.
                        dots = DaysOfTheWeek.Monday;
                    }
                    trg = new WeeklyTrigger(dots, (short)1);
                    break;
                case TriggerType.Monthly:
                    // The day passed to the constructor is replaced just below by the days
                    // selected in DayOfMonth.
                    MonthlyTrigger mtrg = new MonthlyTrigger(5, MonthsOfTheYear.AllMonths);
                    List<int> doms = new List<int>();
                    for (int i = 0; i < DayOfMonth.Length; i++)
                    {
                        if (DayOfMonth[i])
                        {
                            doms.Add(i + 1);
                        }
    		        }
                    mtrg.DaysOfMonth = doms.ToArray();
                    trg = mtrg;
                    break;
            }

            if (trg != null)
            {
                trg.StartBoundary = this.StartDate;
                if (this.RepeatInterval > 0)
                {
                    // Example: RepeatInterval 30 and RepeatDuration 120 repeats every 30 minutes
                    // for 121 minutes after each start.
                    trg.Repetition.Interval = TimeSpan.FromMinutes(this.RepeatInterval);
                    trg.Repetition.Duration = TimeSpan.FromMinutes(this.RepeatDuration+1);
                }
                td.Triggers.Add(trg);
                // The task id is passed as the command-line argument, and the working directory is
                // the executable's folder with a trailing backslash.
                td.Actions.Add(new ExecAction(execPath + "\\BuildCube.exe", this.TaskId, execPath + "\\"));
                
                // Both Default and Credentials register the task under User and Password with
                // password logon; only None uses the wrapper's default registration.
                if (this.Credentials != UseCredentials.None)
                {
                    tf.RegisterTaskDefinition(this.TaskId, td, TaskCreation.CreateOrUpdate, 
                        User, Password, TaskLogonType.Password, null);
                }
                else
                {
                    tf.RegisterTaskDefinition(this.TaskId, td);
                }

            }
            
            // Always true; any failure reaches the caller as an exception instead.
            return true;
        }
    }
}
