/*
 * Sends a frequency-usage request built from the current filter and turns the reply into one chart
 * series per response column, with one point per row. Execute sets the filter as the request
 * parameters and starts an async call. Its callback moves all work onto the UI dispatcher before
 * touching the control. On success it reports to the success delegate, waits for the control's
 * Load task and then hands the series to SetData. On failure it reports the server's error text.
 * In every outcome it clears the chart's loading flag and writes timing into the header.
 */
using System;
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Reports;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsFrequencyUsage;
using GALVETIX.Watch.Objects.Commands.Reports.ReportFrequencyUsage;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using GALVETIX.Watch.UI.WPF.Reports.Common.Helpers;


namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsFrequencyUsage
{
	public class AnalyticsFrequencyUsageCommand : ReportCommand
	{
		private AnalyticsFrequencyUsageControl m_model;

		/// <summary>
		/// The model is the control that receives the built series and availability flags; the
		/// three delegates are passed unchanged to the base command.
		/// </summary>
		public AnalyticsFrequencyUsageCommand(Client client, FilterModel target, AnalyticsFrequencyUsageControl model, Action onCommandStartDelegate, Action<bool, bool> onCommandSuccessDelegate, Action<string> commandFailDelegate)
				: base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
		{
			m_model = model;
		}

		public override void Execute()
		{
			base.Execute();
			m_request = new AnalyticsFrequencyUsageRequest();
			m_request.Params = m_target;
			// The callback does not touch the control directly; it routes everything through
			// Framework.UI.PostNormal.
			m_client.ExecuteAsyncCommand<AnalyticsFrequencyUsageRequest, AnalyticsFrequencyUsageResponse>((AnalyticsFrequencyUsageRequest)m_request, Callback);
		}

		private void Callback(AnalyticsFrequencyUsageRequest request, AnalyticsFrequencyUsageResponse response)
		{
			Framework.UI.PostNormal(async () =>
			{
				// Both transport success and the server's success code are required; anything else
				// takes the failure branch with response.ErrorText.
				if (response.Success && response.Result == ServerResultCodes.SuccessCode)
				{
					// An empty table sets IsDataAvailable to false and reports success(false,
					// false) without building any series.
					m_model.IsDataAvailable = response.FrequencyData.RowsCount > 0;

					if (m_model.IsDataAvailable)
					{
						// Range and timeframe come from the request's filter, not from the
						// response.
						var range     = request.Params.TimeParams.GetRange();
						var timeFrame = request.Params.TimeParams.GetTimeframe();

						m_model.Range     = range;
						m_model.TimeFrame = timeFrame;

						var series = new System.Collections.Generic.List<SeriesInfo>();

						foreach (FrequencyDataColumn column in response.FrequencyData)
						{
							var data = new System.Collections.Generic.List<ValueArgumentPoint>();

							SeriesInfo serie;

							for (int i = 0; i < response.FrequencyData.RowsCount; i++)
							{
								// A value of -1 marks slots that recorded no connection time.
								var frequency = -1d;

								// Offset is the row index times the span of the response's
								// DatePart; for example, with a 60 minute span, row 3 lies 180
								// minutes after FirstRecordTime.
								var childTimespan = TimeSpan.FromMinutes(TimeFrame.From(response.FrequencyData.DatePart).GetSpan().TotalMinutes * i);

								var argument = response.FrequencyData.FirstRecordTime + childTimespan;

								// A missing cell is treated as zero durations, so its point keeps
								// the value -1.
								var single = column[i] ?? new FrequencySingleData()
								{
									ConnectDuration = TimeSpan.FromTicks(0),
									UsageDuration = TimeSpan.FromTicks(0)
								};

								if (single.ConnectDuration.Ticks != 0)
								{
									// GetPercent returns a percentage; dividing by 100 gives the
									// fraction that the control's P0 axis format expects, e.g. 30
									// of 60 connected minutes gives 50, then 0.5.
									frequency = GetPercent(single.UsageDuration, single.ConnectDuration, response.FrequencyData.DatePart) / 100;
								}

								data.Add(new ValueArgumentPoint
								{
									Argument = argument,
									Value = frequency
								});
							}

							// The last argument is true only for the first column's series.
							serie = SeriesFactory.Create(column.FullName, new Text_Load_LabelPattern().ProvideBinding(), series.Count == 0);

							ChartHelper.AddRangeForSeriesWithDisconnects(serie, data, timeFrame, true);
							series.Add(serie);
						}

						// Success is reported before the chart is filled; the second flag passes
						// on whether the server hit its item limit.
						m_onSuccess?.Invoke(true, response.IsItemsLimitExceeded);

						// SetData dereferences the control's Chart, so the data waits for the
						// control's Load task.
						await m_model.Load;

						m_model.SetData(series.ToArray());
					}
					else
					{
						m_onSuccess?.Invoke(false, false);
					}
				}
				else
				{
					m_onFail?.Invoke(response.ErrorText);
				}

				// Chart can still be null here, for example when a failure arrives before the
				// control has loaded.
				if (m_model.Chart != null)
				{
					m_model.Chart.IsLoading = false;
				}

				WriteTime(m_model.HeaderText, response, DateTimeEx.Now);
			});
		}

		/// <summary>
		/// Returns usage as a percentage of connected time. When usage exceeds connected time, it
		/// divides by the DatePart span instead: 40 minutes used, 30 connected and a 60 minute span
		/// gives about 66.7. A 0/0 ratio yields NaN and is returned as 0.
		/// </summary>
		private static double GetPercent(TimeSpan usage, TimeSpan connected, DatePart datePart)
		{
			double totalSpan = connected.Ticks;

			// В одном файле может быть несколько окон запущенных одновременно
			// Файл может содержать полчаса данных, все время подключено но использовалось 40 минут
			// Стоит отсечь если usage > total с учетом TimeFrame
			if (usage.Ticks > connected.Ticks)
			{
				totalSpan = TimeFrame.From(datePart).GetSpan().Ticks;
			}

			var percent = usage.Ticks / totalSpan * 100;

			return double.IsNaN(percent) ? 0 : percent;
		}
	}
}
