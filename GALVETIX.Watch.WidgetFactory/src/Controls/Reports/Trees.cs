/*
 * Builds the list of selectable reports as a tree of ReportItem entries. Each entry pairs a
 * localized title and description with the WPF control type that renders the report and a
 * StatisticsControlTypes category. One method creates a new tree and adds the analytics entries
 * first, Diagram1 before Diagram2, then the Report-category entries, in the order written. A
 * debugging entry, held in a static field, is appended only when the first server's license
 * enables the developer debug feature, so the tree's contents depend on the Envr state at the
 * moment of the call.
 */
using System;
using GALVETIX.Tree.WPF;
using GALVETIX.Tree.Model;
using GALVETIX.Watch.Objects.License;

namespace GALVETIX.Watch.WidgetFactory.Controls.Reports
{
	/// <summary>
	/// Has no instance state; the only shared data is the static debug entry, which every tree
	/// built with the feature enabled receives as the same object.
	/// </summary>
	public static class Trees
	{
		/// <summary>
		/// Each call returns a fresh tree with fresh ReportItem objects for the fixed entries, so
		/// callers may keep or change their tree without affecting later calls. Titles and
		/// descriptions are passed as delegates rather than strings, so Properties.Resources is
		/// read whenever a delegate is invoked, not once here, and a later change of the resource
		/// culture is picked up on the next invocation. Adding or removing a report means adding or
		/// removing one AddChild call in this method.
		/// </summary>
		public static Tree.Model.TreeCollection.Interfaces.ITree<ReportItem> CreateAnalyticsTreeNew()
		{
			// Every entry below is added to this same tree object through AddChild, and none is
			// added under another entry, so the entries follow the order of the calls.
			var tree = Tree.Model.Helper.NewTree<ReportItem>();
			//аналитические отчеты
			//1
			tree.AddChild(new ReportItem(
				() => Properties.Resources.AnalysisMode_datariview,
				() => Properties.Resources.AnalysisMode_datariview_descr,
				typeof(UI.WPF.Reports.AnalyticsDataOverview.AnalyticsDataOverviewControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Diagram1));
			//2
			tree.AddChild(new ReportItem(
				() => Properties.Resources.AnalysisMode_trafficSources_qty,
				() => Properties.Resources.AnalysisMode_trafficSources_qty_descr,
				typeof(UI.WPF.Reports.AnalyticsActivitiesByRadio.AnalyticsActivitiesByRadioQuantity.AnalyticsActivitiesByRadioQuantityControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Diagram1));
			//3
			tree.AddChild(new ReportItem(
				() => Properties.Resources.AnalysisMode_trafficSources_duration,
				() => Properties.Resources.AnalysisMode_trafficSources_duration_descr,
				typeof(UI.WPF.Reports.AnalyticsActivitiesByRadio.AnalyticsActivitiesByRadioDuration.AnalyticsActivitiesByRadioDurationControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Diagram1));
			//4
			tree.AddChild(new ReportItem(
				() => Properties.Resources.AnalysisMode_groupTrafficSources,
				() => Properties.Resources.AnalysisMode_groupTrafficSources_descr,
				typeof(UI.WPF.Reports.AnalyticsActivitiesByGroup.AnalyticsActivitiesByGroupControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Diagram1));
			//5
			tree.AddChild(new ReportItem(
			   () => Properties.Resources.AnalysisMode_RSSI,
			   () => Properties.Resources.AnalysisMode_RSSI_descr,
			   typeof(UI.WPF.Reports.AnalyticsRSSILevelsAllData.AnalyticsRSSILevelsAllDataControl),
			   UI.WPF.Reports.Common.StatisticsControlTypes.Diagram1));
			//6
			tree.AddChild(new ReportItem(
				() => Properties.Resources.AnalysisMode_RSSI_GPS,
				() => Properties.Resources.AnalysisMode_RSSI_GPS_descr,
				typeof(UI.WPF.Reports.AnalyticsRSSILevelsGPSOnly.AnalyticsRSSILevelsGPSOnlyControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Diagram1));


			//7 Отчет об использовании каналов
			tree.AddChild(new ReportItem(
				() => Properties.Resources.AnalysisMode_UsageReview,
				() => Properties.Resources.AnalysisMode_UsageReview_descr,
				typeof(UI.WPF.Reports.AnalyticsChannelsUsage.AnalyticsChannelsUsageControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Diagram2));
			//8 Сводный отчет по посещению станции за выбранный период
			tree.AddChild(new ReportItem(
				() => Properties.Resources.AnalysisMode_SystemOverview,
				() => Properties.Resources.AnalysisMode_SystemOverview_descr,
				typeof(UI.WPF.Reports.AnalyticsSystemOverview.AnalyticsSystemOverviewControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Diagram2));
			//9 Отчет о затруднении
			tree.AddChild(new ReportItem(
				() => Properties.Resources.AnalysisMode_BlackoutReview,
				() => Properties.Resources.AnalysisMode_BlackoutReview_descr,
				typeof(UI.WPF.Reports.AnalyticsAllChannelsBusy.AnalyticsAllChannelsBusyControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Diagram2));
			//10 Отчет о конкурентных вызовах
			tree.AddChild(new ReportItem(
				() => Properties.Resources.AnalysisMode_ConcurrencyReview,
				() => Properties.Resources.AnalysisMode_ConcurrencyReview_descr,
				typeof(UI.WPF.Reports.AnalyticsConcurrencyReport.AnalyticsConcurrencyReportControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Diagram2));
			//11 Отчет об использовании частот
			tree.AddChild(new ReportItem(
				() => Properties.Resources.AnalysisMode_FrequencyUsage,
				() => Properties.Resources.AnalysisMode_FrequencyUsage_descr,
				typeof(UI.WPF.Reports.AnalyticsFrequencyUsage.AnalyticsFrequencyUsageControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Diagram2));

			//отчеты
			//14 все данные
			tree.AddChild(new ReportItem(
				() => Properties.Resources.ReportingMode_allData,
				() => Properties.Resources.ReportingMode_allData_descr,
				typeof(UI.WPF.Reports.ReportActivitiesOverTime.ReportActivitiesOverTimeControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Report));
			//15 активность радиостанций v.2
			tree.AddChild(new ReportItem(
				() => Properties.Resources.ReportingMode_radiosActivity2,
				() => Properties.Resources.ReportingMode_radiosActivity_descr,
				typeof(UI.WPF.Reports.ReportActivitiesByRadio.ReportActivitiesByRadioControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Report));
			//16 активность групп
			tree.AddChild(new ReportItem(
				() => Properties.Resources.ReportingMode_groupActivity,
				() => Properties.Resources.ReportingMode_groupActivity_descr,
				typeof(UI.WPF.Reports.ReportActivitiesByGroup.ReportActivitiesByGroupControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Report));
			//17 Отчет о событии в системе
			tree.AddChild(new ReportItem(
				() => Properties.Resources.ReportingMode_Events,
				() => Properties.Resources.ReportingMode_Events_descr,
				typeof(UI.WPF.Reports.ReportStatusEvents.ReportStatusEventControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Report));
			//18 Отчет о прерывании сеанса связи
			tree.AddChild(new ReportItem(
				() => Properties.Resources.ReportingMode_DiagEvents,
				() => Properties.Resources.ReportingMode_DiagEvents_descr,
				typeof(UI.WPF.Reports.ReportCallInterruptions.ReportCallInterruptionsControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Report));
			//19 отчет по SMS
			tree.AddChild(new ReportItem(
				() => Properties.Resources.ReportingMode_SMS,
				() => Properties.Resources.ReportingMode_SMS_descr,
				typeof(UI.WPF.Reports.ReportTextMessages.ReportTextMessagesControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Report));
			//20  Отчет о сообщения Report CDM / RCM
			tree.AddChild(new ReportItem(
				() => Properties.Resources.ReportingMode_Rcm,
				() => Properties.Resources.ReportingMode_Rcm_descr,
				typeof(UI.WPF.Reports.ReportRCMMessages.ReportRCMMessagesControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Report));
			//21 Блэкаута(Время простоя/”BlackOuts” report)
			tree.AddChild(new ReportItem(
				() => Properties.Resources.ReportingMode_Blackout,
				() => Properties.Resources.ReportingMode_Blackout_descr,
				typeof(UI.WPF.Reports.ReportAllChannelsBusy.ReportAllChannelsBusyControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Report));
			//22 GPS координаты 
			tree.AddChild(new ReportItem(
				() => Properties.Resources.ReportingMode_GPS,
				() => Properties.Resources.ReportingMode_GPS_descr,
				typeof(UI.WPF.Reports.ReportGPSData.ReportGPSDataControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Report));
			//23 Отчет  по использованию частот
			tree.AddChild(new ReportItem(
				() => Properties.Resources.ReportingMode_FrequencyUsage,
				() => Properties.Resources.ReportingMode_FrequencyUsage_descr,
				typeof(UI.WPF.Reports.ReportFrequencyUsage.ReportFrequencyUsageControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Report));
			//24 Повреждения/отчет о неисправностях ( ”Incidents” report)
			tree.AddChild(new ReportItem(
				() => Properties.Resources.ReportingMode_Incidents,
				() => Properties.Resources.ReportingMode_Incidents_descr,
				typeof(UI.WPF.Reports.ReportIncidents.ReportIncidentsControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Report));
			//25 Отчет о блокировании канала
			tree.AddChild(new ReportItem(
				() => Properties.Resources.ReportingMode_Queued,
				() => Properties.Resources.ReportingMode_Queued_descr,
				typeof(UI.WPF.Reports.ReportQueued.ReportQueuedControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Report));
			//26 Отчет о стабильности напряжения в сети переменного тока
			tree.AddChild(new ReportItem(
				() => Properties.Resources.ReportingMode_ACPowerStability,
				() => Properties.Resources.ReportingMode_ACPowerStability_descr,
				typeof(UI.WPF.Reports.ReportACPowerStability.ReportACPowerStabilityControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Report));
			//27 Anti Noise RSSI (новый отчет)
			tree.AddChild(new ReportItem(
				() => Properties.Resources.ReportingMode_RSSINoise,
				() => Properties.Resources.ReportingMode_RSSINoise_descr,
				typeof(UI.WPF.Reports.ReportRSSINoise.ReportRSSINoiseControl),
				UI.WPF.Reports.Common.StatisticsControlTypes.Report));

			//тестовый отчет v.2
			if (Envr.DefaultNetwork.FirstServer?.License.Instance != null && Envr.TestFeature(Envr.DefaultNetwork.FirstServer.License.Instance,
				    LicenseFeaturesV2.OnlyForDevelopers_DebugMode))
			{
				// Reached only when FirstServer is not null, its License.Instance is not null, and
				// Envr.TestFeature reports OnlyForDevelopers_DebugMode for that license; a missing
				// server makes the null-conditional check skip the entry. The entry goes after all
				// regular reports and is the shared static instance rather than a new one.
				tree.AddChild(ReportItemDegradationRssi);
			}

			// Returned without further processing; it holds the 25 fixed entries, or 26 when the
			// debug condition held.
			return tree;
		}

		/// <summary>
		/// Created once, when the Trees class is first initialized, and shared by every tree that
		/// includes it. Unlike the other entries, its title and description are fixed English text
		/// rather than resource lookups, so they never change with the UI language.
		/// </summary>
		public static ReportItem ReportItemDegradationRssi = new ReportItem(
			() => "Degradation Rssi",
			() => "Degradation Rssi descr",
			typeof(UI.WPF.Reports.ReportDegradationRssi.ReportDegradationRssiControl),
			UI.WPF.Reports.Common.StatisticsControlTypes.Report);
	}
}
