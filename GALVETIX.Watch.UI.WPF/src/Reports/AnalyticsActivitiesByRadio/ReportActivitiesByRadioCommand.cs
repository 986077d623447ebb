/*
 * Requests the activity-by-radio report for a filter and loads the result into an
 * AnalyticsActivitiesByRadioControl. Each factory method sets whether the pies show durations or
 * quantities. Execute sends the request asynchronously, and Callback does all of its work inside a
 * delegate passed to Framework.UI.PostNormal. That delegate computes each radio's share, fills the
 * table, sets Range and adds five pies. It then reports through the success or fail delegate and
 * refreshes the pie charts.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByRadio;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;
using GALVETIX.Watch.UI.WPF.Framework;
namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsActivitiesByRadio
{
	public class ReportActivitiesByRadioCommand : ReportCommand
	{
		private AnalyticsActivitiesByRadioControl m_model;
		/// <summary>
		/// Callback reads only IsContainsDuration. When it is false, the pies show quantities.
		/// </summary>
		public bool IsContainsQty { get; set; }
		public bool IsContainsDuration { get; set; }
		public ReportActivitiesByRadioCommand(Client client, FilterModel target, AnalyticsActivitiesByRadioControl model,
			Action onCommandStartDelegate, Action<bool, bool> onCommandSuccessDelegate, Action<string> commandFailDelegate)
			: base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
		{
			m_model = model;
		}
		public static ReportActivitiesByRadioCommand CreateForDuration(Client client, FilterModel target, AnalyticsActivitiesByRadioControl model,
			Action onCommandStartDelegate, Action<bool, bool> onCommandSuccessDelegate, Action<string> commandFailDelegate)
		{
			return new ReportActivitiesByRadioCommand(client, target, model, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
			{
				IsContainsDuration = true,
				IsContainsQty = false
			};
		}
		public static ReportActivitiesByRadioCommand CreateForQuantity(Client client, FilterModel target,
			AnalyticsActivitiesByRadioControl model, Action onCommandStartDelegate, Action<bool, bool> onCommandSuccessDelegate, Action<string> commandFailDelegate)
		{
			return new ReportActivitiesByRadioCommand(client, target, model, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
			{
				IsContainsDuration = false,
				IsContainsQty = true
			};
		}
		public override void Execute()
		{
			base.Execute();
			// Each run builds a new request whose Params is the filter model given at
			// construction.
			m_request = new ReportActivitiesByRadioRequest();
			m_request.Params = m_target;
			m_client.ExecuteAsyncCommand<ReportActivitiesByRadioRequest, ReportActivitiesByRadioResponse>((ReportActivitiesByRadioRequest)m_request, Callback);
		}
		private void Callback(ReportActivitiesByRadioRequest activitiesByRadioRequest, ReportActivitiesByRadioResponse activitiesByRadioResponse)
		{
			Framework.UI.PostNormal(() =>
			{
				if (activitiesByRadioResponse.Success)
				{
					// В случае, когда нет записей, нужно выдать сообщение об отсутствии записей соответственно
					if (activitiesByRadioResponse.SystemResult.SourceRecords == null || activitiesByRadioResponse.SystemResult.SourceRecords.Count == 0)
					{
						// With no records, the lambda returns early. RefreshData and WriteTime are
						// then skipped, and success is reported with both flags false.
						m_model.IsDataAvailable = false;
						m_onSuccess?.Invoke(false, false);
						return;
					}
					// Иначе - все нормально, данные есть
					m_model.IsDataAvailable = true;

					// суммарное кол-во
					int totalQty = activitiesByRadioResponse.SystemResult.SourceRecords.Sum(el => el.TotalQty);
					// суммарная длительность
					TimeSpan totalDuration = new TimeSpan();
					// Aggregate sums every radio's duration, starting from a zero TimeSpan.
					totalDuration = activitiesByRadioResponse.SystemResult.SourceRecords.Aggregate(totalDuration, (current, d) => current + d.TotalDuration);
					foreach (var rec in activitiesByRadioResponse.SystemResult.SourceRecords)
					{
						// For example, two radios with 3 and 1 calls get 75 and 25. If every
						// TotalQty is zero, the double division yields NaN instead of throwing.
						rec.TotalPerc = Math.Round(100d * rec.TotalQty / totalQty, 2);
						rec.TotalDurationPerc = Math.Round(100d * rec.TotalDuration.Ticks / totalDuration.Ticks, 2);
						//  заполнение пустой колонки
						foreach (SourcePieResult2 key in activitiesByRadioResponse.SystemResult.AllPoints.Where(el => el.SourceId == rec.RadioId))
						{
							// Each pie point whose SourceId matches this radio takes the radio's
							// alias.
							key.SourceAlias = rec.RadioAlias;
						}
					}
					
					// The table gets a new collection built from the records, which now carry
					// their percentages.
					m_model.ReportActivitiesByRadio.Data = new ObservableCollection<TrafficSourcesResultRecord>(activitiesByRadioResponse.SystemResult.SourceRecords);
					m_model.ReportActivitiesByRadio.IsDataAvailable = true;
					m_model.Range = activitiesByRadioResponse.SystemResult.Range;

					// The pies get a description of the filter that produced this request.
					m_model.PieCharts.FilterInfo = activitiesByRadioRequest.Params.GetInfo();

					// Five pies are added in a fixed order: voice, GPS, ARS, other, then all
					// protocols. Each holds the top five of either durations or quantities.
					if (IsContainsDuration)
					{
						m_model.PieCharts.Data.Add(new SourcePieModel(ProtocolEnum.VoiceProtocol, activitiesByRadioResponse.SystemResult.VoiceDuration.Top5));
						m_model.PieCharts.Data.Add(new SourcePieModel(ProtocolEnum.GpsProtocol, activitiesByRadioResponse.SystemResult.GpsDuration.Top5));
						m_model.PieCharts.Data.Add(new SourcePieModel(ProtocolEnum.ArsProtocol, activitiesByRadioResponse.SystemResult.ArsDuration.Top5));
						m_model.PieCharts.Data.Add(new SourcePieModel(ProtocolEnum.OtherProtocols, activitiesByRadioResponse.SystemResult.OtherDuration.Top5));
						m_model.PieCharts.Data.Add(new SourcePieModel(ProtocolEnum.AllProtocols, activitiesByRadioResponse.SystemResult.TotalDuration.Top5));
					}
					else
					{
						m_model.PieCharts.Data.Add(new SourcePieModel(ProtocolEnum.VoiceProtocol, activitiesByRadioResponse.SystemResult.VoiceQty.Top5));
						m_model.PieCharts.Data.Add(new SourcePieModel(ProtocolEnum.GpsProtocol, activitiesByRadioResponse.SystemResult.GpsQty.Top5));
						m_model.PieCharts.Data.Add(new SourcePieModel(ProtocolEnum.ArsProtocol, activitiesByRadioResponse.SystemResult.ArsQty.Top5));
						m_model.PieCharts.Data.Add(new SourcePieModel(ProtocolEnum.OtherProtocols, activitiesByRadioResponse.SystemResult.OtherQty.Top5));
						m_model.PieCharts.Data.Add(new SourcePieModel(ProtocolEnum.AllProtocols, activitiesByRadioResponse.SystemResult.TotalQty.Top5));
					}
					// The first flag is true only when there is at least one pie point. This path
					// always passes false as the second flag.
					m_onSuccess?.Invoke(activitiesByRadioResponse.SystemResult.AllPoints.Any(), false);
				}
				else
				{
					// On failure, only the error text is passed on. Control still falls through to
					// RefreshData and WriteTime.
					m_onFail?.Invoke(activitiesByRadioResponse.ErrorText);
				}
				m_model.RefreshData();
				// WriteTime is given the view's header, the response and the current time.
				WriteTime(m_model.HeaderText, activitiesByRadioResponse, DateTimeEx.Now);
			});
		}
	}
}
