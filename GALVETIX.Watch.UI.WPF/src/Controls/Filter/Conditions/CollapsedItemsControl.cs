/*
 * A templated WPF control that holds several values as dependency properties for its control
 * template to bind to: a header, a collapsed flag, a multiline flag, an optional value width, a
 * collection of CollapsedItem values and one selected CollapsedItem. Each property only stores
 * what is set on it, starting at null or false.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions
{
    public class CollapsedItemsControl : Control
    {
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register(nameof(Header), typeof(string), typeof(CollapsedItemsControl),
                new UIPropertyMetadata(null));

        public static readonly DependencyProperty CollapsedProperty =
            DependencyProperty.Register(nameof(Collapsed), typeof(bool), typeof(CollapsedItemsControl),
                new UIPropertyMetadata(false));

        public static readonly DependencyProperty MultilineProperty =
            DependencyProperty.Register(nameof(Multiline), typeof(bool), typeof(CollapsedItemsControl),
                new UIPropertyMetadata(false));

        /// <summary>
        /// Nullable so that null can mean no width was given; SetValueWidth turns that into a bool
        /// a template can test.
        /// </summary>
        public static readonly DependencyProperty ValueWidthProperty =
            DependencyProperty.Register(nameof(ValueWidth), typeof(double?), typeof(CollapsedItemsControl),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Defaults to null rather than an empty collection, so the owner has to assign one;
        /// because it is an ObservableCollection, adding or removing items notifies bound views
        /// without replacing the property value.
        /// </summary>
        public static readonly DependencyProperty ValuesProperty =
            DependencyProperty.Register(nameof(Values), typeof(ObservableCollection<CollapsedItem>), typeof(CollapsedItemsControl),
                new UIPropertyMetadata(null));

        /// <summary>
        /// The registration does not tie the selected item to Values, so any CollapsedItem or null
        /// can be stored here.
        /// </summary>
        public static readonly DependencyProperty SelectedValueProperty =
            DependencyProperty.Register(nameof(SelectedValue), typeof(CollapsedItem), typeof(CollapsedItemsControl),
                new UIPropertyMetadata(null));

        public string Header
        {
            get => (string)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public bool Collapsed
        {
            get => (bool)GetValue(CollapsedProperty);
            set => SetValue(CollapsedProperty, value);
        }

        public bool Multiline
        {
            get => (bool)GetValue(MultilineProperty);
            set => SetValue(MultilineProperty, value);
        }

        /// <summary>
        /// Computed from ValueWidth on each read and not a dependency property itself: ValueWidth
        /// 120 gives true, and null gives false.
        /// </summary>
        public bool SetValueWidth => ValueWidth != null;

        public double? ValueWidth
        {
            get => (double?)GetValue(ValueWidthProperty);
            set => SetValue(ValueWidthProperty, value);
        }

        public ObservableCollection<CollapsedItem> Values
        {
            get => (ObservableCollection<CollapsedItem>)GetValue(ValuesProperty);
            set => SetValue(ValuesProperty, value);
        }

        public CollapsedItem SelectedValue
        {
            get => (CollapsedItem)GetValue(SelectedValueProperty);
            set => SetValue(SelectedValueProperty, value);
        }

        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as CollapsedItemsControl;
            if (control == null)
            {
                return;
            }
            var newValue = e.NewValue as CollapsedItem;
            if (control.Values != null)
            {
                if (!control.Values.Select(el => el.Item).Contains(newValue.Item))
                {
                    control.SelectedValue = null;
                }
            }
        }
    }
}
