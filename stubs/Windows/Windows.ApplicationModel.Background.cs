// Plain stand-in for the Windows Runtime (not available off Windows): background tasks, their
// registration (kept for the life of the process) and the system's side of a run.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Windows.ApplicationModel.Background
{
    public interface IBackgroundTask
    {
        void Run(IBackgroundTaskInstance taskInstance);
    }

    public interface IBackgroundTaskInstance
    {
        object TriggerDetails { get; }

        BackgroundTaskDeferral GetDeferral();
    }

    public sealed class BackgroundTaskDeferral
    {
        private readonly TaskCompletionSource<bool> completed =
            new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        public void Complete()
        {
            completed.TrySetResult(true);
        }

        internal Task Completed
        {
            get { return completed.Task; }
        }
    }

    /// <summary>
    /// The system's side of one run (the platform makes it; a host here makes it in its place):
    /// hands the trigger details to the task, and the run ends when Run returns or, if the task
    /// took a deferral, when the task completes it.
    /// </summary>
    public sealed class BackgroundTaskInstance : IBackgroundTaskInstance
    {
        private BackgroundTaskDeferral deferral;

        public BackgroundTaskInstance(object triggerDetails)
        {
            TriggerDetails = triggerDetails;
        }

        public object TriggerDetails { get; private set; }

        public BackgroundTaskDeferral GetDeferral()
        {
            return deferral ?? (deferral = new BackgroundTaskDeferral());
        }

        public Task RunAsync(IBackgroundTask task)
        {
            task.Run(this);
            return deferral == null ? Task.CompletedTask : deferral.Completed;
        }
    }

    public interface IBackgroundTrigger
    {
    }

    public sealed class PushNotificationTrigger : IBackgroundTrigger
    {
    }

    public interface IBackgroundTaskRegistration
    {
        Guid TaskId { get; }

        string Name { get; }
    }

    public sealed class BackgroundTaskRegistration : IBackgroundTaskRegistration
    {
        private static readonly ConcurrentDictionary<Guid, IBackgroundTaskRegistration> allTasks =
            new ConcurrentDictionary<Guid, IBackgroundTaskRegistration>();

        internal BackgroundTaskRegistration(string name, string taskEntryPoint, IBackgroundTrigger trigger)
        {
            TaskId = Guid.NewGuid();
            Name = name;
            TaskEntryPoint = taskEntryPoint;
            Trigger = trigger;
            allTasks[TaskId] = this;
        }

        /// <summary>The app's registered tasks by id.</summary>
        public static IReadOnlyDictionary<Guid, IBackgroundTaskRegistration> AllTasks
        {
            get { return allTasks; }
        }

        public Guid TaskId { get; private set; }

        public string Name { get; private set; }

        public IBackgroundTrigger Trigger { get; private set; }

        /// <summary>Stand-in only: the class the system starts when the trigger fires.</summary>
        public string TaskEntryPoint { get; private set; }
    }

    public sealed class BackgroundTaskBuilder
    {
        private IBackgroundTrigger trigger;

        public string Name { get; set; }

        public string TaskEntryPoint { get; set; }

        public void SetTrigger(IBackgroundTrigger trigger)
        {
            this.trigger = trigger;
        }

        public BackgroundTaskRegistration Register()
        {
            return new BackgroundTaskRegistration(Name, TaskEntryPoint, trigger);
        }
    }
}
