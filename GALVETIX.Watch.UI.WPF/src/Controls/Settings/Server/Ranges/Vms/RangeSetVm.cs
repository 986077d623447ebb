/*
 * Observable list of RangeItemVm entries that maps a measured value to its range entry, colour or
 * brush, and converts between the list and the RangeSet DTO. BindingNotifier points back at the
 * set itself. PropertyChanged is raised for it whenever the collection changes, any item property
 * changes, or the theme changes while some item uses a themed colour, so bindings that go through
 * BindingNotifier re-evaluate. GetColor and GetBrush both rely on GetItem's lookup.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Watch.Objects.Config.Ranges;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Vms
{
    public class RangeSetVm : INotifyPropertyChanged
    {
        public ObservableCollection<RangeItemVm> Items { get; }
        public RangeSetVm BindingNotifier { get; }

        public RangeSetVm()
        {
            BindingNotifier = this;
            Items = new ObservableCollection<RangeItemVm>();
            // Removed items are unhooked; added items are unhooked before being hooked, so
            // re-adding an item does not subscribe it twice.
            Items.CollectionChanged += (sender, args) =>
            {
                if (args.OldItems != null)
                {
                    foreach (INotifyPropertyChanged i in args.OldItems)
                    {
                        i.PropertyChanged -= ItemOnPropertyChanged;

                    }
                }
                if (args.NewItems != null)
                {
                    foreach (INotifyPropertyChanged i in args.NewItems)
                    {
                        i.PropertyChanged -= ItemOnPropertyChanged;
                        i.PropertyChanged += ItemOnPropertyChanged;
                    }
                }

                OnPropertyChanged(nameof(BindingNotifier));
            };

            GlobalThemeHelper.Instance.ThemeChanged += () =>
                {
                    // Only items without an explicit Color depend on the theme, so other theme
                    // changes raise nothing.
                    if (Items.Any(x => x.Color == null && x.ColorKey != null))
                    {
                        OnPropertyChanged(nameof(BindingNotifier));
                    }
                };
        }

        public RangeSetVm(RangeSet set) : this()
        {
            if (set?.Items != null)
            {
                foreach (RangeItem radioRangeTable in set.Items)
                {
                    Items.Add(new RangeItemVm(radioRangeTable));
                }
            }
        }

        /// <summary>
        /// Value 0 first looks for an item whose Value is 0. Negative values scan the items in
        /// reverse and return the first whose Value is at or below the input: with items stored as
        /// -100, -80, -50, an input of -60 gives -80, and -120 matches nothing and falls back to
        /// the first stored item, -100. Positive values scan only positive items in stored order
        /// and return the first at or above the input: with 10, 20, 50, an input of 15 gives 20 and
        /// 70 gives 50. The result is null for an empty set or for 0 without a zero item.
        /// </summary>
        public RangeItemVm GetItem(double value)
        {
            if (Items.Count < 1) return null;
            List<RangeItemVm> list = Items.ToList();

            if (value == 0)
            {
                RangeItemVm uknValue = list.FirstOrDefault(x => x.Value == 0);
                if (uknValue != null)
                {
                    return uknValue;
                }
            }

            if (value < 0)//use inverted list and compare value >= rangeItem
            {
                list.Reverse();
                foreach (RangeItemVm item in list)
                {
                    double currentValue = value;
                    double? rangeValue = item.Value;
                    // A null Value compares false here, so entries without a threshold are
                    // skipped.
                    if (currentValue >= rangeValue)
                    {
                        return item;
                    }
                }
                return list.Last();
            }
            else if (value > 0)//use direct list and compare value <= rangeInterval
            {
                list = list.Where(x => x.Value > 0).ToList();
                foreach (RangeItemVm item in list)
                {
                    double currentValue = value;
                    double? rangeValue = item.Value;
                    if (currentValue <= rangeValue)
                    {
                        return item;
                    }
                }
                // With no positive items, FirstOrDefault gives null.
                if (list.Count < 2)
                {
                    return list.FirstOrDefault();
                }
                else
                {
                    return list[list.Count - 1];
                }
            }

            return null;
        }

        /// <summary>
        /// Item order is kept; int values widen to double, ColorKey is stored by its enum name, and
        /// IsSelected and IsInvalid are not carried over.
        /// </summary>
        public RangeSet GetDto()
        {
            RangeSet model = new RangeSet();
            foreach (RangeItemVm item in Items)
            {
                model.Items.Add(new RangeItem(item.Value == null ? null : (double?)item.Value,
                    item.Text, item.LocalizedTextKey, item.Color,
                    item.ColorKey.HasValue ? item.ColorKey.ToString() : null, item.IsReadOnly));
            }

            return model;
        }

        /// <summary>
        /// Returns the default all-zero Color when no item matches; GetBrush returns null in the
        /// same case.
        /// </summary>
        public Color GetColor(double value)
        {
            var item = GetItem(value);
            if (item != null)
            {
                return item.GetColor();
            }
            else
            {
                return new Color();
            }
        }

        public Brush GetBrush(double value)
        {
            var item = GetItem(value);
            if (item != null)
            {
                return item.GetBrush();
            }
            return null;
        }

        /// <summary>
        /// Any property change on any item is reported as a BindingNotifier change, whatever the
        /// property.
        /// </summary>
        private void ItemOnPropertyChanged(object sender, PropertyChangedEventArgs e)
            => OnPropertyChanged(nameof(BindingNotifier));

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }
}
