using System.Collections.ObjectModel;

namespace GALVETIX.Controls.ClientTasks
{
    /// <summary>
    /// The one list of tasks the client runs. It is used from the UI thread: callers post their
    /// changes there.
    /// </summary>
    public class ClientTasksProvider
    {
        public static ClientTasksProvider Instance { get; } = new ClientTasksProvider();

        private ClientTasksProvider()
        {
        }

        public ObservableCollection<ClientTask> Tasks { get; } = new ObservableCollection<ClientTask>();

        public void AddTask(ClientTask task)
        {
            Tasks.Add(task);
        }

        /// <summary>
        /// Finishes the task: success and failure are kept as given, with the result's text.
        /// </summary>
        public void UpdateTask(ClientTask task, bool success, bool failed, string description)
        {
            task.IsCompleted = success;
            task.IsFailed = failed;
            task.Description = description;
        }
    }
}
