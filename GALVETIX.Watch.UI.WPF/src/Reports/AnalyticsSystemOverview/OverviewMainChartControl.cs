/*
 * Chart wrapper for the overview's main chart. Load creates the engineering-view command and finds
 * the template's OverviewChartControl. The Vm setter and the PropertyChanged handlers follow the
 * view model and its CurrentChild. They keep TimeframeCaption current and forward SerieSelection
 * to the chart. Print, export and engineering view are enabled only while the chart's view model
 * exists and neither it nor its child is loading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl;
using GALVETIX.Watch.UI.WPF.Reports.Common;


namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview
{
	public class OverviewMainChartControl : BaseChartControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Mirrors export availability for bindings and is refreshed each time CanExportCmd is
		/// evaluated.
		/// </summary>
		public static readonly DependencyProperty IsEnabledExportCmdExportCmdProperty =
			DependencyProperty.Register(nameof(IsEnabledExportCmd), typeof(bool), typeof(OverviewMainChartControl), new PropertyMetadata(false));
		
		public static readonly DependencyProperty GoToEngineeringViewCmdProperty =
			DependencyProperty.Register(nameof(GoToEngineeringViewCmd), typeof(ICommand), typeof(OverviewMainChartControl),new PropertyMetadata(null));


		private OverviewChartControl m_chart;
		private OverviewAnalyticViewModel m_vm;

		/// <summary>
		/// Keeps the child that currently has a handler attached, so the handler can be removed
		/// when CurrentChild changes.
		/// </summary>
		private OverviewChartViewModel m_privCurrentChild;

		
		protected override void Load(object sender, RoutedEventArgs args)
		{
			// The command stays null until Load runs, yet CurrentChildOnPropertyChanged
			// dereferences it.
			GoToEngineeringViewCmd = GALVETIX.Common.WPF.Framework.Commands.CommandHelper.Instance.NewCmd(OnGoToEngineeringViewCmd, CanGoToEngineeringView);

			m_chart = Template.FindName("chart", this) as OverviewChartControl;
		}


		public string TimeframeCaption { get; set; }

		public OverviewAnalyticViewModel Vm
		{
			get => m_vm;
			set
			{
				// A null assignment is ignored and the previous view model stays attached.
				if (value == null)
				{
					return;
				}

				if (m_vm != null)
				{
					m_vm.PropertyChanged -= VmOnPropertyChanged;
				}
				m_vm = value;

				if (m_vm.CurrentChild != null)
				{
					m_privCurrentChild = m_vm.CurrentChild;
					// Removing the handler before adding it leaves exactly one handler on the
					// child.
					m_privCurrentChild.PropertyChanged -= CurrentChildOnPropertyChanged;
					m_privCurrentChild.PropertyChanged += CurrentChildOnPropertyChanged;
					TimeframeCaption   = GetSpanString(m_privCurrentChild.Minimum, m_privCurrentChild.Maximum);
				}

				// The same remove-then-add pattern keeps a single subscription when the same view
				// model is assigned again.
				m_vm.PropertyChanged -= VmOnPropertyChanged;
				m_vm.PropertyChanged += VmOnPropertyChanged;
				OnPropertyChanged();
			}
		}
		
		public override FrameworkElement ReportElement => m_chart;

		protected override bool CanPrintCmd(object obj)
		{
			return m_chart?.VM != null && !m_chart.VM.Loading && !m_chart.VM.ChildLoading;
		}

		protected override bool CanExportCmd(object obj)
		{
			var res = m_chart?.VM != null && !m_chart.VM.Loading && !m_chart.VM.ChildLoading;
			// SetCurrentValue changes the value without replacing any binding set on the property.
			SetCurrentValue(IsEnabledExportCmdExportCmdProperty, res);
			return res;
		}

		public bool IsEnabledExportCmd
		{
			get { return (bool)GetValue(IsEnabledExportCmdExportCmdProperty); }
			set { SetValue(IsEnabledExportCmdExportCmdProperty, value); }
		}

		public ICommand GoToEngineeringViewCmd
		{
			get { return (ICommand)GetValue(GoToEngineeringViewCmdProperty); }
			set { SetValue(GoToEngineeringViewCmdProperty, value); }
		}

		private bool CanGoToEngineeringView(object obj)
		{
			 // Returns false without a current child and false while loading; otherwise it defers
			 // to the child's engineering command.
			 return Vm?.CurrentChild == null
					? false
					: m_chart?.VM != null && !m_chart.VM.Loading && !m_chart.VM.ChildLoading
					? Vm.CurrentChild.GotoEngineeringViewCommand.CanExecute(null)
					: false;
		}

		private void OnGoToEngineeringViewCmd(object obj)
		{
			Vm.GotoEngineeringViewCommand.Execute(null);
		}

		private void VmOnPropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			// When the child changes, the handler moves from the old child to the new one and the
			// caption is recomputed.
			if (args.PropertyName.Equals(nameof(Vm.CurrentChild)))
			{
				if (m_privCurrentChild != null)
				{
					m_privCurrentChild.PropertyChanged -= CurrentChildOnPropertyChanged;
				}

				m_privCurrentChild = m_vm.CurrentChild;

				if (m_privCurrentChild != null)
				{
					m_privCurrentChild.PropertyChanged -= CurrentChildOnPropertyChanged;
					m_privCurrentChild.PropertyChanged += CurrentChildOnPropertyChanged;

					TimeframeCaption = GetSpanString(m_privCurrentChild.Minimum, m_privCurrentChild.Maximum);
				}
			}

			if (args.PropertyName.Equals(nameof(Vm.SerieSelection)))
			{
				// m_chart is null until Load has found it in the template.
				m_chart.SerieSelection = m_vm.SerieSelection;
			}
		}

		private void CurrentChildOnPropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			// Both nameof expressions resolve to the bare names "Minimum" and "Maximum".
			if (args.PropertyName.Equals(nameof(Vm.CurrentChild.Minimum)) ||
			    args.PropertyName.Equals(nameof(Vm.CurrentChild.Maximum)))
			{
				TimeframeCaption = GetSpanString(m_privCurrentChild.Minimum, m_privCurrentChild.Maximum);
			}

			// Every child property change re-evaluates CanExecute synchronously on the UI thread;
			// the result is not used.
			Dispatcher.Invoke(() => GoToEngineeringViewCmd.CanExecute(null));
		}

		/// <summary>
		/// A range covering whole days prints as dates: from the start of one day to the end of a
		/// later day gives FormatBetween with both short dates, and a single day gives one date.
		/// Any other range joins both values' ToString with " - ".
		/// </summary>
		private static string GetSpanString(DateTimeEx start, DateTimeEx stop, string localizeFormat = null)
		{
			// Every call in this class omits the format, so the resource format is always used.
			string localized = localizeFormat ?? Properties.Resources.FormatBetween;

			if (start.IsBeginOfDay() && stop.IsEndOfDay())
			{
				// Days are compared by their local calendar dates.
				if (!start.LocalDateTime.Date.Equals(stop.LocalDateTime.Date))
				{
					return string.Format(localized, start.ToShortDateString(), stop.ToShortDateString());
				}

				return start.ToShortDateString();
			}

			return $"{start} - {stop}";
		}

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
