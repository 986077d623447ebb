/*
 * Raises collection and property change notifications on a stored SynchronizationContext, so
 * changes made on another thread reach listeners on that context. The context is either passed in
 * or taken from SynchronizationContext.Current when the object is built. Each override compares
 * the current context with the stored one. If they match, it raises the event directly. Otherwise
 * it marshals the event through Send.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;

namespace GALVETIX.Watch.UI.WPF.Framework.Collections
{
    public class AsyncObservableCollection<T>:ObservableCollection<T>
    {
        private SynchronizationContext _synchronizationContext;
	
  public AsyncObservableCollection(SynchronizationContext uiContext, IEnumerable<T> list)
        : base(list)
        {
            _synchronizationContext = uiContext;
        }
    public AsyncObservableCollection(SynchronizationContext uiContext) : this(uiContext, new List<T>())
        {
          
        }

        public AsyncObservableCollection()
        {
            _synchronizationContext = SynchronizationContext.Current;
        }

        public AsyncObservableCollection(IEnumerable<T> list) : base(list)
        {
            _synchronizationContext = SynchronizationContext.Current;
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (SynchronizationContext.Current == _synchronizationContext)
            {
                RaiseCollectionChanged(e);
            }
            else
            {
                // Send runs the base notification on the stored context and blocks this thread
                // until the handlers return, so listeners have seen the change before the mutating
                // call completes.
                _synchronizationContext.Send(RaiseCollectionChanged, e);
            }
        }

        /// <summary>
        /// Matches the object-typed SendOrPostCallback signature and casts back to the event args,
        /// so the base notification can be passed to Send.
        /// </summary>
        private void RaiseCollectionChanged(object param)
        {
            base.OnCollectionChanged((NotifyCollectionChangedEventArgs)param);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (SynchronizationContext.Current == _synchronizationContext)
            {
                RaisePropertyChanged(e);
            }
            else
            {
                _synchronizationContext.Send(RaisePropertyChanged, e);
            }
        }

        private void RaisePropertyChanged(object param)
        {
            base.OnPropertyChanged((PropertyChangedEventArgs)param);
        }
    }
}
