// Stand-in for DevExpress MVVM (not served by a registry): the members this project calls.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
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
    /// <summary>Attaches to one object: OnAttached when attached, OnDetaching before it leaves. A Freezable held by
    /// its object's behaviors, so bindings on it find that object's DataContext, names and ancestors.</summary>
    public abstract class Behavior : Animatable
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

        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(GetType());
        }
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected Behavior() : base(typeof(T))
        {
        }

        protected T AssociatedObject => (T)AssociatedObjectBase;
    }

    /// <summary>The behaviors of one object: each added one is attached to it, each removed one detached.</summary>
    public sealed class BehaviorCollection : FreezableCollection<Behavior>
    {
        private readonly DependencyObject m_owner;
        private readonly List<Behavior> m_attached = new List<Behavior>();

        internal BehaviorCollection(DependencyObject owner)
        {
            m_owner = owner;
            ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }

        /// <summary>Detaches what left the collection (a Clear tells no items) and attaches what came.</summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var behavior in m_attached.Where(b => !Contains(b)).ToList())
            {
                m_attached.Remove(behavior);
                behavior.Detach();
            }
            foreach (var behavior in this.Where(b => !m_attached.Contains(b)).ToList())
            {
                m_attached.Add(behavior);
                behavior.Attach(m_owner);
            }
        }

        protected override Freezable CreateInstanceCore()
        {
            return new BehaviorCollection(null);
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

    /// <summary>Runs Command when the routed Event, or the event named EventName, is raised on the associated
    /// object.</summary>
    public class EventToCommand : Behavior<DependencyObject>
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(EventToCommand), new PropertyMetadata(null));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(EventToCommand), new PropertyMetadata(null));

        private static readonly MethodInfo s_onEvent =
            typeof(EventToCommand).GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic);

        private EventInfo m_event;
        private Delegate m_handler;

        public RoutedEvent Event { get; set; }

        /// <summary>The name of an event of the associated object (any event: the handler takes its arguments).</summary>
        public string EventName { get; set; }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public bool PassEventArgsToCommand { get; set; }

        public IEventArgsConverter EventArgsConverter { get; set; }

        protected override void OnAttached()
        {
            base.OnAttached();
            if (Event != null && AssociatedObject is UIElement element)
                element.AddHandler(Event, new RoutedEventHandler(OnRoutedEvent), true);
            if (EventName != null)
            {
                m_event = AssociatedObject.GetType().GetEvent(EventName);
                m_handler = Delegate.CreateDelegate(m_event.EventHandlerType, this, s_onEvent);
                m_event.AddEventHandler(AssociatedObject, m_handler);
            }
        }

        protected override void OnDetaching()
        {
            if (Event != null && AssociatedObject is UIElement element)
                element.RemoveHandler(Event, new RoutedEventHandler(OnRoutedEvent));
            if (m_event != null)
            {
                m_event.RemoveEventHandler(AssociatedObject, m_handler);
                m_event = null;
            }
            base.OnDetaching();
        }

        private void OnRoutedEvent(object sender, RoutedEventArgs e)
        {
            Invoke(sender, e);
        }

        private void OnEvent(object sender, object eventArgs)
        {
            Invoke(sender, eventArgs);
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

        /// <summary>
        /// This stub reads only the position, the visible count and the duration. The other
        /// settings here have no effect, whereas DevExpress uses them to choose the template,
        /// style, screen and Windows toast support.
        /// </summary>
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

        /// <summary>
        /// In this stub nothing is displayed: the task ends only with UserCanceled from Hide or
        /// with TimedOut after duration, never with Activated or Dropped. DevExpress instead shows
        /// the notification in a window built from the view model, and gives Activated when the
        /// user clicks it.
        /// </summary>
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
