/*
 * Pie chart control for the activities-by-group report, whose data is the Sources list, exposed as
 * a dependency property registered under the name Sources. The constructor replaces the null
 * default with an empty list, so Sources is non-null until a caller assigns something else.
 */
using System.Collections.Generic;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByGroup;
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsActivitiesByGroup
{
	public class GroupPieChartControl : Common.BaseChartControl
	{
		public static readonly DependencyProperty SlotProtocolsProperty =
			DependencyProperty.Register("Sources", typeof(List<SourcePieResult>), typeof(GroupPieChartControl), new PropertyMetadata(null, new PropertyChangedCallback(OnDataChanged)));

		public GroupPieChartControl(System.Windows.Data.Binding header) : base(header)
		{
			this.Sources = new List<SourcePieResult>();
		}

		public List<SourcePieResult> Sources
		{
			get { return (List<SourcePieResult>)GetValue(SlotProtocolsProperty); }
			set { SetValue(SlotProtocolsProperty, value); }
		}

		private static void OnDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
		}
	}
}
