/*
 * Registers a rebuild schedule through WebTaskDefinition and then reads it back from a new
 * TaskService by its TaskId. Each assertion therefore checks what registration stored, not the
 * object in hand.
 */
using System;
using MeldeTra.Documents.Repository;
using Microsoft.Win32.TaskScheduler;
using Xunit;

/// <summary>
/// A cube project's rebuild schedule registered with the Task Scheduler stand-in, which keeps
/// the registered definitions for the process.
/// </summary>
public class TaskDefinitionTests
{
    /// <summary>
    /// Each call gets a new Guid as TaskId, so the tests never find each other's task; only the
    /// user and credential mode vary.
    /// </summary>
    static WebTaskDefinition Schedule(string user, WebTaskDefinition.UseCredentials credentials)
    {
        return new WebTaskDefinition { TaskId = Guid.NewGuid().ToString(), StartDate = new DateTime(2026, 1, 5, 3, 0, 0), User = user, Password = "pw", Credentials = credentials };
    }

    [Fact]
    public void SavingAScheduleAgainKeepsOneBuildAction()
    {
        WebTaskDefinition task = Schedule(null, WebTaskDefinition.UseCredentials.None);
        // Generating twice under one TaskId checks that the second registration replaces the
        // first, so one trigger and one action must remain.
        task.GenerateTask("/site/bin");
        task.GenerateTask("/site/bin");
        TaskDefinition td = new TaskService().RootFolder.Tasks[task.TaskId].Definition;
        Assert.Single(td.Triggers);
        // The expected path joins the given directory and BuildCube.exe with a backslash, even
        // though the directory uses forward slashes.
        Assert.Equal("/site/bin\\BuildCube.exe", ((ExecAction)Assert.Single(td.Actions)).Path);
    }

    [Fact]
    public void ScheduleUnderAnAccountWithoutDomainIsRegisteredAndDeleted()
    {
        // The user name has no domain part, which is the case under test; GenerateTask and
        // DeleteTask both report success as true.
        WebTaskDefinition task = Schedule("scheduler", WebTaskDefinition.UseCredentials.Credentials);
        Assert.True(task.GenerateTask("/site/bin"));
        Assert.NotNull(new TaskService().RootFolder.Tasks[task.TaskId]);
        Assert.True(task.DeleteTask());
    }
}
