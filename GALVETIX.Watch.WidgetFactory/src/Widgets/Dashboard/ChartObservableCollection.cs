/*
 * Holds a step-style chart series as (argument, value) pairs: at most Limit real points plus a
 * trailing point that repeats the last value one argument further on. InitFrom seeds the series
 * and AddNew appends to it. Both edit Items directly and then raise one Reset, so bound charts
 * redraw once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Dashboard
{

    public class ChartObservableCollection : ObservableCollection<Tuple<int, int>>
    {
        public int Limit = 60;
        public int LastArgument;

        public void AddNew(Tuple<int, int> item)
        {
            LastArgument = item.Item1;
            var tmpItem = Tuple.Create(LastArgument + 1, item.Item2);
            Items.Add(item);
            Items.Add(tmpItem);

            // Drops the previous trailing point: from [(4,a),(5,a)], adding (5,b) gives
            // [(4,a),(5,a),(5,b),(6,b)], and index Count-3 removes (5,a).
            if (Items.Count > 2)
                Items.RemoveAt(Items.Count - 3);

            if (Items.Count > Limit + 1)
                Items.RemoveAt(0);

            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void AddNew(int item)
        {
            AddNew(Tuple.Create(LastArgument + 1, item));
        }

        public void InitFrom(List<int> data)
        {
            Items.Clear();
            // Left-pads with zeros so a short history still fills the window: Limit 60 with three
            // values gives zeros at 0–56 and data at 57–59.
            if (data.Count < Limit)
            {
                var count = Limit - data.Count;
                for (int i = 0; i < count; i++)
                {
                    Items.Add(Tuple.Create(i, 0));
                }
            }

            LastArgument = Items.Count - 1;

            for (int i = 0; i < data.Count; i++)
            {
                Items.Add(Tuple.Create(LastArgument + 1 + i, data[i]));
            }

            LastArgument = Items.Count - 1;
            // The trailing step point is added only when there is data. A single Reset is raised
            // below, as in AddNew.
            if (data.Any())
                Items.Add(Tuple.Create(LastArgument + 1, data.Last()));

            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
