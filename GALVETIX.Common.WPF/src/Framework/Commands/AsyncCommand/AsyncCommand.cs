using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace GALVETIX.Common.WPF.Framework.Commands.AsyncCommand
{
    /// <summary>
    /// Command that runs an asynchronous operation. It cannot run again while it runs; the running
    /// operation is cancelled through <see cref="CancelCommand"/>; its result stays in
    /// <see cref="Result"/>.
    /// </summary>
    public class AsyncCommand<TResult> : IAsyncCommand, INotifyPropertyChanged
    {
        private readonly Func<object, CancellationToken, Task<TResult>> m_command;
        private readonly Predicate<object> m_canExecute;
        private readonly CancelAsyncCommand m_cancelCommand;
        private bool m_isExecuting;
        private TResult m_result;
        private NotifyTaskCompletion<TResult> m_execution;

        public AsyncCommand(Func<object, CancellationToken, Task<TResult>> command, Predicate<object> canExecute = null)
        {
            if (command == null)
                throw new ArgumentNullException(nameof(command));
            m_command = command;
            m_canExecute = canExecute;
            m_cancelCommand = new CancelAsyncCommand();
        }

        private EventHandler m_canExecuteChanged;

        /// <summary>
        /// Raised by <see cref="RaiseCanExecuteChanged"/> and, as <see cref="ActionCommand{T}"/>'s, whenever WPF asks the
        /// commands again.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { m_canExecuteChanged += value; CommandManager.RequerySuggested += value; }
            remove { m_canExecuteChanged -= value; CommandManager.RequerySuggested -= value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Cancels the running operation; it can execute only while the operation runs.
        /// </summary>
        public ICommand CancelCommand => m_cancelCommand;

        public bool IsExecuting
        {
            get { return m_isExecuting; }
            private set
            {
                m_isExecuting = value;
                OnPropertyChanged(nameof(IsExecuting));
                RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The last execution; null before the first.
        /// </summary>
        public NotifyTaskCompletion<TResult> Execution
        {
            get { return m_execution; }
            private set
            {
                m_execution = value;
                OnPropertyChanged(nameof(Execution));
            }
        }

        /// <summary>
        /// Called when an execution has started (<see cref="Execution"/> is set).
        /// </summary>
        public Action OnStart { get; set; }

        /// <summary>
        /// Called when an execution has ended (finished, failed or cancelled), with <see cref="Result"/>.
        /// </summary>
        public Action<TResult> OnEnd { get; set; }

        /// <summary>
        /// No execution is running.
        /// </summary>
        public bool IsFinished => !IsExecuting;

        /// <summary>
        /// Result of the last operation that finished.
        /// </summary>
        public TResult Result
        {
            get { return m_result; }
            private set
            {
                m_result = value;
                OnPropertyChanged(nameof(Result));
            }
        }

        public bool CanExecute(object parameter)
        {
            return !IsExecuting && (m_canExecute == null || m_canExecute(parameter));
        }

        public async void Execute(object parameter)
        {
            await ExecuteAsync(parameter);
        }

        /// <summary>
        /// Runs the operation unless it cannot execute now; an exception of the operation reaches
        /// the caller, a cancellation does not.
        /// </summary>
        public async Task ExecuteAsync(object parameter)
        {
            if (!CanExecute(parameter))
                return;
            m_cancelCommand.Start();
            IsExecuting = true;
            var token = m_cancelCommand.Token;
            Execution = new NotifyTaskCompletion<TResult>(RunAsync(parameter, token));
            OnStart?.Invoke();
            try
            {
                Result = await Execution.Task;
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
            }
            finally
            {
                m_cancelCommand.Finish();
                IsExecuting = false;
                OnEnd?.Invoke(Result);
            }
        }

        // An exception the operation throws before its first await ends up in the task as well.
        private async Task<TResult> RunAsync(object parameter, CancellationToken token)
        {
            return await m_command(parameter, token);
        }

        public void RaiseCanExecuteChanged()
        {
            m_canExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private sealed class CancelAsyncCommand : ICommand
        {
            private CancellationTokenSource m_cts = new CancellationTokenSource();
            private bool m_isRunning;

            public event EventHandler CanExecuteChanged;

            public CancellationToken Token => m_cts.Token;

            public void Start()
            {
                if (m_cts.IsCancellationRequested)
                    m_cts = new CancellationTokenSource();
                m_isRunning = true;
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }

            public void Finish()
            {
                m_isRunning = false;
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }

            public bool CanExecute(object parameter)
            {
                return m_isRunning && !m_cts.IsCancellationRequested;
            }

            public void Execute(object parameter)
            {
                m_cts.Cancel();
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
