/*
 * Wraps a HistoryPartControl inside the template's "chart" ContentControl. Its dependency property
 * chooses between the All, Disconnected and Busy series types. A change to that choice is mapped
 * onto the view model's SerieSelection. Setting Vm makes the view model the history part's
 * DataContext.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;
using GALVETIX.Watch.UI.WPF.Services;


namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview
{
	public class OverviewHistoryPartChartControl : BaseChartControl, INotifyPropertyChanged
	{
		/// <summary>
		/// The default is All; the change callback translates each type into the matching
		/// SerieSelection.
		/// </summary>
		public static readonly DependencyProperty SelectedChannelsSeriesTypeProperty =
			DependencyProperty.Register(nameof(SelectedChannelsSeriesType), 
			                            typeof(ChannelsSeriesType), 
			                            typeof(OverviewHistoryPartChartControl),
			                            new PropertyMetadata(ChannelsSeriesType.All, OnSelectedSeriesTypeChanged));
		
		public static readonly DependencyProperty SeriesTypesProperty =
			DependencyProperty.Register(nameof(SeriesTypes), 
			                            typeof(List<ChannelsSeriesType>), 
			                            typeof(OverviewHistoryPartChartControl),
			                            new PropertyMetadata(null, OnDataChanged));


		private HistoryPartControl m_historyPart;
		private OverviewAnalyticViewModel m_vm;

		public OverviewHistoryPartChartControl()
		{
			// The history part is created once and reused each time a template is applied; scale
			// transforms are turned off.
			m_historyPart = new HistoryPartControl
			{
				AllowScaleTransform = false
			};

			// The order matters: the first entry becomes the initial selection.
			SeriesTypes = new List<ChannelsSeriesType>
			{
				ChannelsSeriesType.All,
				ChannelsSeriesType.Disconnected,
				ChannelsSeriesType.Busy
			};

			// Setting All over the default All does not fire the change callback, and Vm is still
			// null here, so no selection is pushed to a view model.
			SelectedChannelsSeriesType = SeriesTypes.First();
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// If the template has no ContentControl named "chart", the history part is simply not
			// shown.
			var cc = Template.FindName("chart", this) as ContentControl;
			if (cc != null)
			{
				cc.Content = m_historyPart;
			}
		}
		
		public ChannelsSeriesType SelectedChannelsSeriesType
		{
			get { return (ChannelsSeriesType)GetValue(SelectedChannelsSeriesTypeProperty); }
			set { SetValue(SelectedChannelsSeriesTypeProperty, value); }
		}

		/// <summary>
		/// With no Vm the change is dropped, and the Vm setter does not reapply it later.
		/// </summary>
		private static void OnSelectedSeriesTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var type = (ChannelsSeriesType)e.NewValue;
			var chart = (OverviewHistoryPartChartControl)d;

			if (chart.Vm == null)
			{
				return;
			}

			if (type == ChannelsSeriesType.All)
			{
				chart.Vm.SerieSelection = SerieSelection.All;
			}

			if (type == ChannelsSeriesType.Disconnected)
			{
				chart.Vm.SerieSelection = SerieSelection.Disconnected;
			}

			if (type == ChannelsSeriesType.Busy)
			{
				chart.Vm.SerieSelection = SerieSelection.Busy;
			}
		}

		public List<ChannelsSeriesType> SeriesTypes
		{
			get { return (List<ChannelsSeriesType>)GetValue(SeriesTypesProperty); }
			set { SetValue(SeriesTypesProperty, value); }
		}

		private static void OnDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
		}


		public string TimeframeCaption { get; set; }
		
		/// <summary>
		/// The setter does no null check; a null value clears the history part's DataContext.
		/// </summary>
		public OverviewAnalyticViewModel Vm
		{
			get => m_vm;
			set
			{
				m_vm = value;
				m_historyPart.DataContext = m_vm;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Shows the filter info window only when a view model exists; the closing handler does
		/// nothing.
		/// </summary>
		protected override void OnFilterInfoCmd(object obj) 
		{
			if (this.Vm == null)
			{
				return;
			}

			var control = new InfoFilterControl(this.Vm.FilterInfo);
			Services.Windows.ShowWindow(control, Services.Windows.WindowType.FILTERINFO, control, Window.GetWindow(this), (o, e) => { });
		}

		/// <summary>
		/// This is the ContentControl that hosts the history part, and it is null before a template
		/// has been applied.
		/// </summary>
		public override System.Windows.FrameworkElement ReportElement => m_historyPart?.Parent as ContentControl;

		#region INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Returns false and raises nothing when the value is unchanged.
		/// </summary>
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
