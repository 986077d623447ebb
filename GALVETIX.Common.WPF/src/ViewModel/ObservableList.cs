using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace GALVETIX.Common.WPF.ViewModel
{
    /// <summary>
    /// Observable collection that can tell its views to read all its items again.
    /// </summary>
    public class ObservableList<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Raises a reset, so that the views show the items as they are now.
        /// </summary>
        public void Refresh()
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
