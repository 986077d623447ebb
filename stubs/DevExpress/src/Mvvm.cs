// Stand-in for DevExpress MVVM (not served by a registry): the members this project calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Mvvm
{
    /// <summary>Holds property values and tells of each change through PropertyChanged.</summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        protected T GetValue<T>([CallerMemberName] string propertyName = null)
        {
            return m_values.TryGetValue(propertyName, out var value) ? (T)value : default(T);
        }

        /// <summary>Stores value under the property's name; true (and PropertyChanged) when it changed.</summary>
        protected bool SetValue<T>(T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(GetValue<T>(propertyName), value))
                return false;
            m_values[propertyName] = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected bool SetValue<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }

    /// <summary>
    /// The CanExecuteChanged handlers of a command: raised by RaiseCanExecuteChanged and, as WPF
    /// re-queries commands, by CommandManager.RequerySuggested (which keeps handlers weakly, so they are held here).
    /// </summary>
    internal sealed class CanExecuteChangedHandlers
    {
        private readonly List<EventHandler> m_handlers = new List<EventHandler>();

        public void Add(EventHandler handler)
        {
            m_handlers.Add(handler);
            CommandManager.RequerySuggested += handler;
        }

        public void Remove(EventHandler handler)
        {
            m_handlers.Remove(handler);
            CommandManager.RequerySuggested -= handler;
        }

        public void Raise(object sender)
        {
            foreach (var handler in m_handlers.ToArray())
                handler(sender, EventArgs.Empty);
        }
    }

    /// <summary>A command running an action, allowed when canExecute says so (always when none).</summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> m_execute;
        private readonly Func<T, bool> m_canExecute;

        public DelegateCommand(Action<T> executeMethod) : this(executeMethod, null)
        {
        }

        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            m_execute = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            m_canExecute = canExecuteMethod;
        }

        private readonly CanExecuteChangedHandlers m_canExecuteChanged = new CanExecuteChangedHandlers();

        public event EventHandler CanExecuteChanged
        {
            add { m_canExecuteChanged.Add(value); }
            remove { m_canExecuteChanged.Remove(value); }
        }

        public bool CanExecute(T parameter)
        {
            return m_canExecute == null || m_canExecute(parameter);
        }

        public void Execute(T parameter)
        {
            if (CanExecute(parameter))
                m_execute(parameter);
        }

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute(ConvertParameter(parameter));
        }

        void ICommand.Execute(object parameter)
        {
            Execute(ConvertParameter(parameter));
        }

        public void RaiseCanExecuteChanged()
        {
            m_canExecuteChanged.Raise(this);
        }

        /// <summary>The parameter as T: as is, converted (strings, numbers), or default for null.</summary>
        private static T ConvertParameter(object parameter)
        {
            if (parameter == null)
                return default(T);
            if (parameter is T typed)
                return typed;
            var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (target.IsEnum && parameter is string name)
                return (T)Enum.Parse(target, name);
            return (T)Convert.ChangeType(parameter, target, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class DelegateCommand : ICommand
    {
        private readonly Action m_execute;
        private readonly Func<bool> m_canExecute;

        public DelegateCommand(Action executeMethod) : this(executeMethod, null)
        {
        }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
        {
            m_execute = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            m_canExecute = canExecuteMethod;
        }

        private readonly CanExecuteChangedHandlers m_canExecuteChanged = new CanExecuteChangedHandlers();

        public event EventHandler CanExecuteChanged
        {
            add { m_canExecuteChanged.Add(value); }
            remove { m_canExecuteChanged.Remove(value); }
        }

        public bool CanExecute()
        {
            return m_canExecute == null || m_canExecute();
        }

        public void Execute()
        {
            if (CanExecute())
                m_execute();
        }

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute();
        }

        void ICommand.Execute(object parameter)
        {
            Execute();
        }

        public void RaiseCanExecuteChanged()
        {
            m_canExecuteChanged.Raise(this);
        }
    }

    public enum NotificationResult
    {
        Activated,
        Dropped,
        TimedOut,
        UserCanceled
    }

    /// <summary>A notification: shown until activated, closed, or its time runs out.</summary>
    public interface INotification
    {
        Task<NotificationResult> ShowAsync();

        void Hide();
    }

    public interface INotificationService
    {
        INotification CreateCustomNotification(object viewModel);
    }
}

namespace DevExpress.Mvvm.UI.Interactivity
{
    /// <summary>Attaches to one object: OnAttached when attached, OnDetaching before it leaves.</summary>
    public abstract class Behavior : DependencyObject
    {
        private readonly Type m_associatedType;

        internal Behavior(Type associatedType)
        {
            m_associatedType = associatedType;
        }

        protected DependencyObject AssociatedObjectBase { get; private set; }

        public void Attach(DependencyObject obj)
        {
            if (obj == AssociatedObjectBase)
                return;
            if (AssociatedObjectBase != null)
                throw new InvalidOperationException("The behavior is already attached to another object.");
            if (obj != null && !m_associatedType.IsInstanceOfType(obj))
                throw new InvalidOperationException("The behavior can't attach to " + obj.GetType().Name + ".");
            AssociatedObjectBase = obj;
            if (obj != null)
                OnAttached();
        }

        public void Detach()
        {
            if (AssociatedObjectBase == null)
                return;
            OnDetaching();
            AssociatedObjectBase = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected Behavior() : base(typeof(T))
        {
        }

        protected T AssociatedObject => (T)AssociatedObjectBase;
    }

    public sealed class BehaviorCollection : Collection<Behavior>
    {
        private readonly DependencyObject m_owner;

        internal BehaviorCollection(DependencyObject owner)
        {
            m_owner = owner;
        }

        protected override void InsertItem(int index, Behavior item)
        {
            base.InsertItem(index, item);
            item.Attach(m_owner);
        }

        protected override void SetItem(int index, Behavior item)
        {
            this[index].Detach();
            base.SetItem(index, item);
            item.Attach(m_owner);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Detach();
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var behavior in this)
                behavior.Detach();
            base.ClearItems();
        }
    }

    public static class Interaction
    {
        private static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("BehaviorsInternal", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection(obj);
                obj.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
        }
    }
}

namespace DevExpress.Mvvm.UI
{
    using DevExpress.Mvvm.UI.Interactivity;

    /// <summary>Makes the command parameter from an event's sender and arguments.</summary>
    public interface IEventArgsConverter
    {
        object Convert(object sender, object args);
    }

    /// <summary>Runs Command when the routed Event is raised on the associated object.</summary>
    public class EventToCommand : Behavior<DependencyObject>
    {
        public RoutedEvent Event { get; set; }

        public ICommand Command { get; set; }

        public object CommandParameter { get; set; }

        public bool PassEventArgsToCommand { get; set; }

        public IEventArgsConverter EventArgsConverter { get; set; }

        protected override void OnAttached()
        {
            base.OnAttached();
            if (Event != null && AssociatedObject is UIElement element)
                element.AddHandler(Event, new RoutedEventHandler(OnRoutedEvent), true);
        }

        protected override void OnDetaching()
        {
            if (Event != null && AssociatedObject is UIElement element)
                element.RemoveHandler(Event, new RoutedEventHandler(OnRoutedEvent));
            base.OnDetaching();
        }

        private void OnRoutedEvent(object sender, RoutedEventArgs e)
        {
            Invoke(sender, e);
        }

        protected virtual void Invoke(object sender, object eventArgs)
        {
            if (Command == null)
                return;
            object parameter = CommandParameter;
            if (parameter == null && PassEventArgsToCommand)
                parameter = EventArgsConverter != null ? EventArgsConverter.Convert(sender, eventArgs) : eventArgs;
            if (Command.CanExecute(parameter))
                Command.Execute(parameter);
        }
    }

    public enum NotificationTemplate
    {
        LongText,
        ShortHeaderAndLongText,
        ShortHeaderAndTwoTextFields,
        LongHeaderAndShortText
    }

    public enum NotificationScreen
    {
        Primary,
        ApplicationWindow
    }

    /// <summary>Shows custom notifications (toasts) of one application in a corner of the screen or window.</summary>
    public class NotificationService : Behavior<FrameworkElement>, INotificationService
    {
        private CustomNotifier m_notifier;

        public string ApplicationId { get; set; }
        public NotificationTemplate PredefinedNotificationTemplate { get; set; }
        public bool UseWin8NotificationsIfAvailable { get; set; }
        public NotificationScreen CustomNotificationScreen { get; set; }
        public System.Windows.Controls.DataTemplateSelector CustomNotificationTemplateSelector { get; set; }
        public NotificationPosition CustomNotificationPosition { get; set; } = NotificationPosition.TopRight;
        public int CustomNotificationVisibleMaxCount { get; set; } = 3;
        public TimeSpan CustomNotificationDuration { get; set; } = TimeSpan.FromSeconds(6);
        public Style CustomNotificationStyle { get; set; }

        private CustomNotifier Notifier
        {
            get
            {
                if (m_notifier == null)
                {
                    m_notifier = new CustomNotifier();
                    m_notifier.UpdatePositioner(CustomNotificationPosition, CustomNotificationVisibleMaxCount);
                }
                return m_notifier;
            }
        }

        public INotification CreateCustomNotification(object viewModel)
        {
            return new MvvmCustomNotification(viewModel, Notifier, CustomNotificationDuration);
        }

        private class MvvmCustomNotification : INotification
        {
            private readonly object m_viewModel;
            private readonly CustomNotifier notifier;
            private readonly TimeSpan m_duration;

            public MvvmCustomNotification(object viewModel, CustomNotifier notifier, TimeSpan duration)
            {
                m_viewModel = viewModel;
                this.notifier = notifier;
                m_duration = duration;
            }

            public Task<NotificationResult> ShowAsync()
            {
                return notifier.ShowAsync(this, m_duration);
            }

            public void Hide()
            {
                notifier.Hide(this);
            }
        }
    }
}

namespace DevExpress.Mvvm.UI.Native
{
    public enum NotificationPosition
    {
        BottomRight,
        TopRight
    }

    /// <summary>Keeps the shown notifications: at most maxCount at once, each until hidden or its time runs out.</summary>
    public class CustomNotifier
    {
        private Point currentScreenPosition;
        private NotificationPositioner positioner = new NotificationPositioner(NotificationPosition.TopRight, 3);
        private readonly Dictionary<object, TaskCompletionSource<NotificationResult>> m_shown =
            new Dictionary<object, TaskCompletionSource<NotificationResult>>();
        private readonly Queue<object> m_waiting = new Queue<object>();

        public void UpdatePositioner(NotificationPosition position, int maxCount)
        {
            positioner = new NotificationPositioner(position, maxCount);
        }

        /// <summary>Moves the notifications to the screen that holds position.</summary>
        public void ChangeScreen(Point position)
        {
            currentScreenPosition = position;
        }

        internal Task<NotificationResult> ShowAsync(object notification, TimeSpan duration)
        {
            var source = new TaskCompletionSource<NotificationResult>();
            lock (m_shown)
            {
                m_shown[notification] = source;
                if (m_shown.Count > positioner.MaxCount)
                    m_waiting.Enqueue(notification);
            }
            Task.Delay(duration).ContinueWith(_ => Close(notification, NotificationResult.TimedOut));
            return source.Task;
        }

        internal void Hide(object notification)
        {
            Close(notification, NotificationResult.UserCanceled);
        }

        private void Close(object notification, NotificationResult result)
        {
            TaskCompletionSource<NotificationResult> source;
            lock (m_shown)
            {
                if (!m_shown.TryGetValue(notification, out source))
                    return;
                m_shown.Remove(notification);
            }
            source.TrySetResult(result);
        }

        private class NotificationPositioner
        {
            private readonly NotificationPosition position;
            private readonly int maxCount;

            public NotificationPositioner(NotificationPosition position, int maxCount)
            {
                this.position = position;
                this.maxCount = maxCount;
            }

            public int MaxCount => maxCount;
        }
    }
}

namespace DevExpress.Mvvm.Native
{
    public static class LinqExtensions
    {
        /// <summary>Runs action on each item.</summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
                action(item);
        }
    }
}
