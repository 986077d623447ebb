/*
 * Holds one interval in which all channels were busy, copying its start, finish and earliest
 * rising edge, together with the log records loaded for it later and their load state. Items and
 * PartyState raise PropertyChanged, so a bound detail view updates when the report control fills
 * them in.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using GALVETIX.Time;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.TrboSystem.Usage;
using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportAllChannelsBusy
{
	public class AllChannelsBusyRecord : INotifyPropertyChanged
	{
		private ObservableCollection<LogRecord> m_items;
		private LoadState m_partyState;

		/// <summary>
		/// The report control sets this to true after a load returns records and to false after a
		/// failed load.
		/// </summary>
		public bool ExistItems;

		public AllChannelsBusyRecord(UnipolarSignalFragment obj)
		{
			Start = obj.Start;
			Finish = obj.Finish;
			TheEarliestRisingEdge = obj.TheEarliestRisingEdge;
			Items = new ObservableCollection<LogRecord>();
			ExistItems = false;
		}

		public ObservableCollection<LogRecord> Items
		{
			get { return m_items; }
			set
			{
				// A null or identical collection is ignored, so Items is never null after
				// construction.
				if (value == null || m_items == value) return;
				m_items = value;
				OnPropertyChanged();
			}
		}
		public LoadState PartyState
		{
			get { return m_partyState; }
			set
			{
				m_partyState = value;
				OnPropertyChanged();
			}
		}

		public DateTimeEx Start { get; private set; }
		public DateTimeEx Finish { get; private set; }
		public DateTimeEx TheEarliestRisingEdge { get; private set; }

		public string Duration
		{
			get
			{
				// Under 24 hours the text is hours:minutes:seconds.milliseconds, so 1 h 2 min
				// 3.004 s gives "01:02:03.004"; from 24 hours on, days lead, so 26 hours gives
				// "01.02:00:00.000".
				var result = Finish - Start;
				return result.TotalHours < 24
					? $"{result.Hours:00}:{result.Minutes:00}:{result.Seconds:00}.{result.Milliseconds:000}"
					: result.ToString("dd\\.hh\\:mm\\:ss\\.fff");
			}
		}
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
