/*
 * Hosts a DevExpress tree map taken from the control template and feeds it from the bindable Data
 * collection. OnApplyTemplate stores the inner control in m_treeMap. UpdateDataAdapter copies Data
 * into a new TreeMapItemStorage set as the inner DataAdapter, and CcOnCollectionChanged mirrors
 * later collection changes into that same storage. Data changes made before the template part is
 * known wait for Loaded. SelectedItem changes are re-raised as the SelectedItemChanged event.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.TreeMap
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Windows;
    using System.Windows.Controls;
    using DevExpress.Xpf.TreeMap;
    using Settings.Server.Ranges.Vms;

    public class TreeMapControl : Control
    {
        /// <summary>
        /// Set only in OnApplyTemplate and null until then; UpdateDataAdapter and
        /// CcOnCollectionChanged both check it before touching the inner control.
        /// </summary>
        global::DevExpress.Xpf.TreeMap.TreeMapControl m_treeMap;

        #region dependency properties
        public static readonly DependencyProperty ShowHeaderPanelProperty =
           DependencyProperty.Register(nameof(ShowHeaderPanel), typeof(bool), typeof(TreeMapControl),
               new PropertyMetadata(true));

        public bool ShowHeaderPanel
        {
            get => (bool)GetValue(ShowHeaderPanelProperty);
            set => SetValue(ShowHeaderPanelProperty, value);
        }

        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register(nameof(Header), typeof(string), typeof(TreeMapControl), new PropertyMetadata());

        public string Header
        {
            get => (string)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        /// <summary>
        /// RangeStart, RangeEnd and TimeSpan are registered with empty metadata, so they default to
        /// null, and nothing in this class reads them.
        /// </summary>
        public static readonly DependencyProperty RangeStartProperty =
            DependencyProperty.Register(nameof(RangeStart), typeof(int?), typeof(TreeMapControl), 
                new PropertyMetadata());

        public int? RangeStart
        {
            get => (int?)GetValue(RangeStartProperty);
            set => SetValue(RangeStartProperty, value);
        }

        public static readonly DependencyProperty RangeEndProperty =
            DependencyProperty.Register(nameof(RangeEnd), typeof(int?), typeof(TreeMapControl),
                new PropertyMetadata());

        public int? RangeEnd
        {
            get => (int?)GetValue(RangeEndProperty);
            set => SetValue(RangeEndProperty, value);
        }

        public static readonly DependencyProperty TimeSpanFormatStringProperty =
            DependencyProperty.Register(nameof(TimeSpanFormatString), typeof(string), typeof(TreeMapControl),
                new PropertyMetadata("{0}"));

        public string TimeSpanFormatString
        {
            get => (string)GetValue(TimeSpanFormatStringProperty);
            set => SetValue(TimeSpanFormatStringProperty, value);
        }

        public static readonly DependencyProperty TimeSpanProperty =
            DependencyProperty.Register(nameof(TimeSpan), typeof(int?), typeof(TreeMapControl),
                new PropertyMetadata());

        public int? TimeSpan
        {
            get => (int?)GetValue(TimeSpanProperty);
            set => SetValue(TimeSpanProperty, value);
        }

        public static readonly DependencyProperty RangeSetProperty =
            DependencyProperty.Register(nameof(RangeSet), typeof(RangeSetVm), typeof(TreeMapControl),
                new PropertyMetadata());

        public RangeSetVm RangeSet
        {
            get => (RangeSetVm)GetValue(RangeSetProperty);
            set => SetValue(RangeSetProperty, value);
        }

        /// <summary>
        /// If the template part is not resolved yet, the update is deferred to the first Loaded
        /// event. The handler removes itself so it runs once, but it uses the arguments captured at
        /// that time.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register(nameof(Data), typeof(IEnumerable<MyTreeMapItem>), typeof(TreeMapControl),
                new PropertyMetadata((o, args) =>
                {
                    var sender = (TreeMapControl)o;
                    if (sender == null) return;
                    if (sender.m_treeMap == null)
                    {
                        // The handler is declared as null first so the lambda can refer to itself
                        // when it unsubscribes.
                        RoutedEventHandler onLoaded = null;
                        onLoaded = (sender1, e) =>
                        {
                            // Each Data change made before the first Loaded adds its own handler,
                            // so all of them run on that Loaded in turn. Because the storage is
                            // rebuilt from the current Data, the last handler decides the content,
                            // while each one moves the collection subscription according to its
                            // own captured values.
                            sender.Loaded -= onLoaded;
                            sender.UpdateDataAdapter(sender, args.NewValue, args.OldValue);
                        };
                        sender.Loaded += onLoaded;
                    }
                    else
                        sender.UpdateDataAdapter(sender, args.NewValue, args.OldValue);
                    
                }));

        /// <summary>
        /// Rebuilds the storage from the current Data, not from newData. The collection handler is
        /// removed from oldData and added to newData when each one notifies changes.
        /// </summary>
        private void UpdateDataAdapter(TreeMapControl control, object newData, object oldData)
        {
            // If Loaded fires while the template part is still unresolved, this return leaves the
            // tree map without data until Data changes again.
            if (control.m_treeMap == null) return;
            // A new storage is built on every call, so items from a replaced collection do not
            // carry over.
            var items = new TreeMapItemStorage();
            // Leaves the storage empty if Data is null.
            if (control.Data != null)
                foreach (var item in control.Data)
                {
                    items.Items.Add(item);
                }
            control.m_treeMap.DataAdapter = items;

            // The old collection is unsubscribed first, so a collection that is no longer Data
            // stops writing into the new storage.
            if (oldData is INotifyCollectionChanged notifyCollectionChanged)
                notifyCollectionChanged.CollectionChanged -= control.CcOnCollectionChanged;
            if (newData is INotifyCollectionChanged ncc)
            {
                ncc.CollectionChanged += control.CcOnCollectionChanged;
            }
        }

        /// <summary>
        /// Mirrors incremental changes into the storage built by UpdateDataAdapter. Items are cast
        /// to TreeMapItem, so elements must derive from it.
        /// </summary>
        private void CcOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // If DataAdapter has been replaced by something other than a TreeMapItemStorage,
            // collection changes are ignored.
            var itemStorage = m_treeMap?.DataAdapter as TreeMapItemStorage;
            if (itemStorage != null)
            {
                // Reset only clears the storage, and the remaining source items are not re-added.
                if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    itemStorage.Items.Clear();
                    return;
                }

                // Replace and Move carry both OldItems and NewItems, so items are removed and then
                // added. A moved item therefore ends up at the end of the storage rather than at
                // its new index.
                if (e.OldItems != null)
                {
                    foreach (var item in e.OldItems)
                    {
                        itemStorage.Items.Remove((TreeMapItem)item);
                    }
                }

                if (e.NewItems != null)
                {
                    foreach (var item in e.NewItems)
                    {
                        itemStorage.Items.Add((TreeMapItem)item);
                    }
                }
            }
        }

        public IEnumerable<MyTreeMapItem> Data
        {
            get => (IEnumerable<MyTreeMapItem>)GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(TreeMapControl),
                new PropertyMetadata((o, args) =>
                {
                    var sender = (TreeMapControl)o;
                    // The handler runs after the new value is stored, so the getter returns the
                    // new selection, which may be null.
                    sender.SelectedItemChanged?.Invoke(sender, sender.SelectedItem);
                }));

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public event EventHandler<object> SelectedItemChanged;
        #endregion

        /// <summary>
        /// PART_treeMap is looked up by name; if the template lacks it, m_treeMap stays null and
        /// Data updates are skipped.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Template is null-checked and the result is cast with as, so a missing or mistyped
            // part leaves m_treeMap null. Only the reference is stored here, so a template applied
            // after Data was set gets its storage from the next Data change or from a pending
            // Loaded handler.
            m_treeMap = Template?.FindName("PART_treeMap", this) as global::DevExpress.Xpf.TreeMap.TreeMapControl;
        }
    }
}
