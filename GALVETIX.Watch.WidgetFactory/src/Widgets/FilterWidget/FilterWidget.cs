/*
 * Hosts a filter model in a widget. The constructor registers the widget in the shared
 * WidgetRepository and starts an asynchronous setup that waits for the Load and LoadXml tasks.
 * Setup then takes the context filter, copies its enabled flag into IsActive and wraps it in a
 * FilterRealTimeViewModel. From then on every change of IsActive is pushed back into the model,
 * and deleting the widget removes it from the repository. XML serialization is left entirely to
 * the base widget.
 */
namespace GALVETIX.Watch.WidgetFactory.Widgets.FilterWidget
{
	using System;
	using System.Threading.Tasks;
	using System.Windows;
	using System.Xml;
	using GALVETIX.AppFramework.UICore;
	using GALVETIX.Watch.Objects.Filter;
	using GALVETIX.Watch.UI.WPF.Controls.Filter;

	public class FilterWidget : WatchWidget
	{
		public static readonly DependencyProperty FilterVmProperty =
			DependencyProperty.Register("FilterVm", typeof(FilterRealTimeViewModel), typeof(FilterWidget), new PropertyMetadata(null));

		public static readonly DependencyProperty FilterModelProperty = DependencyProperty.Register(
			nameof(FilterModel),
			typeof(FilterModel),
			typeof(FilterWidget),
			new PropertyMetadata(null));

		public static readonly DependencyProperty FilterStateTextProperty = DependencyProperty.Register(
			"FilterStateText",
			typeof(string),
			typeof(FilterWidget), new PropertyMetadata("Filter is "));

		public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register(
			"IsActive",
			typeof(bool),
			typeof(FilterWidget),
			new PropertyMetadata(false, OnIsActiveChanged));

		public FilterWidget()
		{
			WidgetRepository.Default.Items.Add(this);
			// The task is stored, not awaited, so the constructor returns before setup ends;
			// callers await Initialization to know FilterModel and FilterVm are set, and
			// exceptions from setup surface through it.
			Initialization = this.InitAsync();
			// This matches the registered default, so while setup is still waiting no change
			// callback runs and the still-null FilterModel is not touched.
			this.IsActive = false;
		}

		public Task Initialization { get; }

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
		}

		private async Task InitAsync()
		{
			await this.Load;
			await this.LoadXml;

			// FilterModel must be assigned before IsActive, because the change callback
			// dereferences it; when IsEnabled is true, the next line runs that callback with true.
			this.FilterModel = this.GetContextFilter();

			this.IsActive = this.FilterModel.IsEnabled;
			this.FilterVm = new FilterRealTimeViewModel(this.FilterModel, null);
		}

		private static void ConfigConditions(FilterRealTimeViewModel x)
		{
		}

		private void FilterModel_OnOff(object sender, EventArgs e)
		{
		}

		public FilterRealTimeViewModel FilterVm
		{
			get => (FilterRealTimeViewModel)GetValue(FilterVmProperty);

			set => SetValue(FilterVmProperty, value);
		}

		public FilterModel FilterModel
		{
			get => (FilterModel)GetValue(FilterModelProperty);

			set => SetValue(FilterModelProperty, value);
		}

		public string FilterStateText
		{
			get => (string)GetValue(FilterStateTextProperty);
			set => SetValue(FilterStateTextProperty, value);
		}

		public bool IsActive
		{
			get => (bool)GetValue(IsActiveProperty);
			set => SetValue(IsActiveProperty, value);
		}

		/// <summary>
		/// Runs only when the value really changes; it switches all contained models first and then
		/// stores the same flag as the model's enabled state.
		/// </summary>
		private static void OnIsActiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is FilterWidget filterWidget)
			{
				filterWidget.FilterModel.SetAllModels((bool)e.NewValue);
				filterWidget.FilterModel.IsEnabled = (bool)e.NewValue;
			}
		}

		protected override void OnWidgetDeleted()
		{
			base.OnWidgetDeleted();
			WidgetRepository.Default.Items.Remove(this);
		}

		public override bool DeserializeLogic(XmlNode propertiesNode)
		{
			if (!base.DeserializeLogic(propertiesNode))
			{
				return false;
			}

			return true;
		}

		public override void SerializeLogic(XmlNode propertiesNode)
		{
			base.SerializeLogic(propertiesNode);
		}
	}
}
