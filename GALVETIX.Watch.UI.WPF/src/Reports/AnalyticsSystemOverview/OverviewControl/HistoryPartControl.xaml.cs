/*
 * Code-behind for the history part, which exposes its DataContext as the overview view model. It
 * passes panel overflow and spare-space notifications on to that model, which moves entries to old
 * history or back into the overview.
 */
using DevExpress.Charts.Native;
using GALVETIX.Common.WPF.Framework.Theming;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl
{
	/// <summary>
	/// Логика взаимодействия для HistoryPartControl.xaml
	/// </summary>
	public partial class HistoryPartControl : UserControl
	{
		/// <summary>
		/// The cast throws if DataContext holds another type; a null DataContext gives null, which
		/// both handlers skip through the null-conditional call.
		/// </summary>
		public OverviewAnalyticViewModel VM
		{
			get { return (OverviewAnalyticViewModel)DataContext; }
		}
		public static readonly DependencyProperty AllowScaleTransformProperty =
				DependencyProperty.Register(nameof(AllowScaleTransform), typeof(bool), typeof(HistoryPartControl),
					new FrameworkPropertyMetadata(true));

		public bool AllowScaleTransform
		{
			get { return (bool)GetValue(AllowScaleTransformProperty); }
			set
			{
				SetValue(AllowScaleTransformProperty, value);
				// Only assignments through this CLR setter re-run arrange; bindings and styles
				// call SetValue directly and skip this line.
				ArrangeOverride(RenderSize);
			}
		}

		public HistoryPartControl()
		{
			InitializeComponent();
		}

		void OnPanelOverflow(object sender, EventArgs args)
		{
			VM?.MoveToOldHistory();
		}

		void OnPanelCanTakeMore(object sender, EventArgs args)
		{
			VM?.CheckAndMoveToOverviewHistory();
		}
	}
}
