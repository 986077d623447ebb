/*
 * Holds a list of alarm records, an optional value width and a selected record, and drops the
 * selection whenever it is set to a record that the current list does not contain; with no list
 * assigned, any selection is kept.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Watch.Objects.Rest.Data.Parts;

namespace GALVETIX.Watch.WidgetFactory.Controls.Rdac
{
	public class AlarmItemsControl : Control
	{
		public static readonly DependencyProperty ValueWidthProperty = DependencyProperty.Register("ValueWidth", typeof(double?), typeof(AlarmItemsControl), new UIPropertyMetadata(null));
		public static readonly DependencyProperty ValuesProperty =
			DependencyProperty.Register("Values", typeof(ObservableCollection<AlarmData>), typeof(AlarmItemsControl), new PropertyMetadata());
		public static readonly DependencyProperty SelectedValueProperty =
			DependencyProperty.Register("SelectedValue", typeof(AlarmData), typeof(AlarmItemsControl), new UIPropertyMetadata(null, PropertyChangedCallback));

		
		public AlarmItemsControl()
		{
		}

		/// <summary>
		/// Computed on every read from ValueWidth, so it is true only while a width has been given
		/// and false for the default null.
		/// </summary>
		public bool SetValueWidth { get { return ValueWidth.HasValue; } }
		public double? ValueWidth
		{
			get { return (double?)GetValue(ValueWidthProperty); }
			set { SetValue(ValueWidthProperty, value); }
		}

		public ObservableCollection<AlarmData> Values
		{
			get { return (ObservableCollection<AlarmData>)GetValue(ValuesProperty); }
			set { SetValue(ValuesProperty, value); }
		}

		public AlarmData SelectedValue
		{
			get { return (AlarmData)GetValue(SelectedValueProperty); }
			set { SetValue(SelectedValueProperty, value); }
		}
		static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var ucd = d as AlarmItemsControl;
			if (ucd == null)
				return;

			var value = e.NewValue as AlarmData;
			// Clearing re-enters this callback with null; if the list has no null entry it assigns
			// null again, but the value is then unchanged, so no further callback runs.
			if (ucd.Values != null && !ucd.Values.Contains(value))
				ucd.SelectedValue = null;
		}
	}
}
