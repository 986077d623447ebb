using System;
using GALVETIX.Time;
using System.ComponentModel;

namespace GALVETIX.Controls.ClientTasks
{
    /// <summary>
    /// A task the client shows while it runs: a caption, its progress and, once finished, whether
    /// it succeeded and the text that came with the result.
    /// </summary>
    public class ClientTask : INotifyPropertyChanged
    {
        private int m_currentProgress;
        private int m_maxProgressValue;
        private bool m_hasProgress;
        private bool m_isCompleted;
        private bool m_isFailed;
        private string m_description;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Id, Caption and StartTime are fixed for the life of the task.
        /// </summary>
        public ClientTask(int id, string caption, DateTimeEx startTime)
        {
            Id = id;
            Caption = caption;
            StartTime = startTime;
        }

        public int Id { get; }

        public string Caption { get; }

        public DateTimeEx StartTime { get; }

        /// <summary>
        /// Each progress setter raises PropertyChanged, even when the value does not change.
        /// Nothing ties CurrentProgress to MaxProgressValue.
        /// </summary>
        public int CurrentProgress
        {
            get { return m_currentProgress; }
            set { m_currentProgress = value; OnPropertyChanged(nameof(CurrentProgress)); }
        }

        public int MaxProgressValue
        {
            get { return m_maxProgressValue; }
            set { m_maxProgressValue = value; OnPropertyChanged(nameof(MaxProgressValue)); }
        }

        public bool HasProgress
        {
            get { return m_hasProgress; }
            set { m_hasProgress = value; OnPropertyChanged(nameof(HasProgress)); }
        }

        public bool IsCompleted
        {
            get { return m_isCompleted; }
            // Only code in this assembly sets the result fields.
            internal set { m_isCompleted = value; OnPropertyChanged(nameof(IsCompleted)); }
        }

        public bool IsFailed
        {
            get { return m_isFailed; }
            internal set { m_isFailed = value; OnPropertyChanged(nameof(IsFailed)); }
        }

        public string Description
        {
            get { return m_description; }
            // Holds the text that came with the result.
            internal set { m_description = value; OnPropertyChanged(nameof(Description)); }
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
