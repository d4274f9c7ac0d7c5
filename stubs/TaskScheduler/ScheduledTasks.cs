// Stand-in for the Windows Task Scheduler wrapper (TaskScheduler), with the members that
// ServiceOptionsForm names. The Task Scheduler is a Windows host service: this machine has none,
// so there are no tasks and Save refuses.
using System;
using System.Collections.Generic;

namespace TaskScheduler
{
    [Flags]
    public enum DaysOfTheWeek : short
    {
        Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64
    }

    public abstract class Trigger { }

    public class RunOnceTrigger : Trigger
    {
        public RunOnceTrigger(DateTime start) { }
    }

    public class DailyTrigger : Trigger
    {
        public DailyTrigger(short hour, short minutes) { }
    }

    public class WeeklyTrigger : Trigger
    {
        public WeeklyTrigger(short hour, short minutes, DaysOfTheWeek days) { }
    }

    public class MonthlyTrigger : Trigger
    {
        public MonthlyTrigger(short hour, short minutes, int[] days) { }
    }

    public class Task
    {
        public string ApplicationName { get; set; }
        public string Comment { get; set; }
        public string Parameters { get; set; }
        public List<Trigger> Triggers { get; } = new List<Trigger>();

        public void SetAccountInformation(string sAccountName, string sPassword) { }

        public void Save()
        {
            throw new PlatformNotSupportedException("The Windows Task Scheduler is not available on this machine.");
        }

        public void Close() { }
    }

    public class ScheduledTasks : IDisposable
    {
        public string[] GetTaskNames()
        {
            return new string[0];
        }

        public Task CreateTask(string sName)
        {
            return new Task();
        }

        public void DeleteTask(string sName) { }

        public void Dispose() { }
    }
}
