/*
 * Keeps per-channel feeds of LogRecords in step with the monitoring network and passes records
 * through a RecordProcessor keyed by ChannelKey. Network changes create or drop one MessageFeed
 * per channel. Each record that comes up front in a feed is queued and flushed to the processor in
 * one-second batches through OnBunch. Down and Combine events are posted to the UI thread, where
 * they close records or copy Duration and AvgRssi forward. A dispatcher timer runs the timeout
 * close every 10 seconds, and a self-rearming thread-pool timer sweeps out expired records every 3
 * seconds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Threading;

using GALVETIX.Logger;
using GALVETIX.Time;
using GALVETIX.Watch.Materials;
using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.NotifyMessages;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;

using SIC = System.Collections.Generic.IEqualityComparer<GALVETIX.Watch.Objects.ChannelKey>;
using SF = System.Func<GALVETIX.Watch.Objects.LogRecord, GALVETIX.Watch.Objects.ChannelKey>;
using SP = System.Predicate<GALVETIX.Watch.Objects.LogRecord>;
using STOps = System.Func<GALVETIX.Watch.Objects.LogRecord, GALVETIX.Time.DateTimeEx>;


namespace GALVETIX.Watch.UI.WPF.Network.Services.Messaging
	{
	public class RecordsSource
		{
		/// <summary>
		/// Batch window of the throttler: records that come up within one second reach AddItems
		/// together.
		/// </summary>
		public const Int32 C_GRID_BUNCH_PERIOD_MS = 1000;
		public const Int32 C_INITIAL_COUNT = 1000;
		/// <summary>
		/// Capacity cap used both by the processor base and by each feed's own queue.
		/// </summary>
		public const Int32 C_MAX_COUNT = 60000;
		/// <summary>
		/// Record lifetime in minutes, given to the processor base and, as a TimeSpan, to every
		/// MessageFeed.
		/// </summary>
		public const Int32 C_MAX_EXPIRATION_TIME_MINS = 60;
		/// <summary>
		/// Serves as the sweep timer's interval and is also the first argument of each
		/// TryRemoveExpired call.
		/// </summary>
		public const Int32 C_GRID_DELETE_EXPIRE_TIMEOUT_MS = 3000;

		private readonly MyRecordProcessor m_itemsSource;
		private readonly TimeBunchedQueue<LogRecord> m_throttler;
		private readonly DispatcherTimer m_dispatcherTimer;
		private readonly Timer m_deleteExpireTimer;
		/// <summary>
		/// Time of the previous expiry sweep; it starts at MinValue, so the first sweep gets
		/// MinValue. It is read and written only inside the timer callback.
		/// </summary>
		private DateTimeEx m_lastUpdate = DateTimeEx.MinValue;

		public RecordsSource(MonitoringNetwork mn, ILogger callLogger, TimeSpan tot, TimeSpan tolerance)
			{
			m_throttler = new TimeBunchedQueue<LogRecord>(OnBunch, TimeSpan.FromMilliseconds(C_GRID_BUNCH_PERIOD_MS));
			// The lambdas key records by channel, flag TC-message channels, accept every record,
			// and read Start, whether Finish is set, and Finish's value. Two records are equal
			// when their Start values match.
			m_itemsSource = new MyRecordProcessor(EqualityComparer<ChannelKey>.Default,
												  (x => x.Key.ChannelKey),
												  (x => x.Key.ChannelKey.IsTcMessage),
												  new RecordProcessor<ChannelKey, LogRecord>.TOperations((_ => true),
																										 (x => x.Start),
																										 (x => x.Finish.HasValue),
																										 (x => x.Finish.Value),
																										 ((a, b) => a.Start == b.Start)),
												  tot,
												  tolerance,
												  x => x.Start,
												  callLogger);

			// Feeds only exist once the network reports objects, so records for unknown channels
			// have no MessageFeed to go to.
			mn.Changed += mn_Changed;
			m_itemsSource.Up += itemsSource_Up;
			m_itemsSource.Down += itemsSource_Down;

			m_itemsSource.Combine += itemsSource_Combine;

			m_dispatcherTimer = new DispatcherTimer(DispatcherPriority.Normal);
			m_dispatcherTimer.Interval = TimeSpan.FromSeconds(10);
			// Runs on the dispatcher thread every 10 seconds, passing the current time so the
			// processor can close records by timeout.
			m_dispatcherTimer.Tick += (s, e) => m_itemsSource.TryCloseByTOT(DateTimeEx.Now);
			m_dispatcherTimer.Start();

			// Period -1 makes the timer fire once after 3000 ms; OnDeleteExpireTimerTick re-arms
			// it after each sweep.
			m_deleteExpireTimer = new Timer(OnDeleteExpireTimerTick, null, C_GRID_DELETE_EXPIRE_TIMEOUT_MS, -1);
			}

		public void Push(IList<LogRecord> items)
			{
			m_itemsSource.Push(items);
			}

		public IMessageFeed<LogRecord> GetFeed(ChannelKey key)
			{
			return m_itemsSource.GetFeed(key);
			}

		public IMessageFeed<LogRecord> GetOrAddFeed(ChannelKey key, IMonitoringObject obj)
			{
			return m_itemsSource.GetOrAddFeed(key, obj);
			}

		public FilteredIndexedQueue<LogRecord> CreateCollection(TimeSpan expiration, Int32 initialSize, Int32 maxSize, Predicate<LogRecord> passFilter)
			{
			return m_itemsSource.CreateGridCollection(initialSize, maxSize, expiration, passFilter);
			}

		public FilteredIndexedQueue<LogRecord> CreateCollectionEmpty(TimeSpan expiration,
																	 Int32 initialSize,
																	 Int32 maxSize,
																	 Predicate<LogRecord> passFilter)
			{
			return m_itemsSource.CreateGridCollectionEmpty(initialSize, maxSize, expiration, passFilter);
			}

		public void ForgetCollection(FilteredIndexedQueue<LogRecord> collection)
			{
			m_itemsSource.ForgetGridCollection(collection);
			}

		public void ClearFeedsAndRecords()
			{
			m_itemsSource.ClearFeedsAndRecords();
			}

		#region Processing

		private void mn_Changed(object sender, NetworkChangedEventArgs e)
			{
			// Removed objects and the old side of each replaced pair are forgotten before added
			// ones are created, so a replaced object's channel is rebuilt with its new owner.
			m_itemsSource.ProcessObjects(e.Added, e.Removed.Concat(e.OldNewPairs.Select(x => x.Item1)));
			}

		private void itemsSource_Combine(object sender, HighLowHandle<LogRecord>.CombineEventArgs e)
			{
			// Duration is copied only when the next record has one, but AvgRssi is always
			// overwritten, even with an empty value.
			GALVETIX.Watch.UI.WPF.Framework.UI.PostNormal(() =>
													{
													if (e.Next.Value.Duration.HasValue)
														e.Current.Value.Duration = e.Next.Value.Duration;
													e.Current.Value.AvgRssi = e.Next.Value.AvgRssi;
													});
			}

		private void itemsSource_Up(object sender, HighLowHandle<LogRecord>.UpFrontEventArgs e)
			{
			// Up-front records are not added at once; the throttler collects them and OnBunch adds
			// them in one batch.
			m_throttler.Queue(e.Item.Value);
			}

		private void itemsSource_Down(object sender, HighLowHandle<LogRecord>.DownFrontEventArgs e)
			{
			GALVETIX.Watch.UI.WPF.Framework.UI.PostNormal(() =>
													{
													// Only a record still open (no Duration) is stamped;
													// one that already has a Duration keeps it.
													if (!e.Down.Value.Duration.HasValue)
														CloseRecord(e.Down.Value);
													});

			}

		#endregion

		private void OnBunch(LogRecord[] items)
			{
			m_itemsSource.AddItems(items);
			}

		private void OnDeleteExpireTimerTick(Object state)
			{
			// Stopping the timer first keeps callbacks from overlapping while a sweep runs; the
			// second Change restarts the 3-second wait after the sweep ends.
			m_deleteExpireTimer.Change(-1, -1);

			var now = DateTimeEx.Now;
			m_itemsSource.TryRemoveExpired(C_GRID_DELETE_EXPIRE_TIMEOUT_MS, now.UtcDateTime.Ticks, m_lastUpdate);
			m_lastUpdate = now;

			m_deleteExpireTimer.Change(C_GRID_DELETE_EXPIRE_TIMEOUT_MS, -1);
			}

		/// <summary>
		/// Used both directly and as the closing delegate for TryGoDown. Example: Start 10:00:00,
		/// now 10:00:05 gives Duration 5 s and returns 10:00:05. A Start in the future would give a
		/// negative span, which is clamped to 1 ms.
		/// </summary>
		private static DateTimeEx CloseRecord(LogRecord r)
			{
			var dur = DateTimeEx.Now - r.Start;
			if (dur < TimeSpan.Zero)
				dur = TimeSpan.FromMilliseconds(1);
			r.Duration = dur;
			return r.Start + dur;
			}

		private class MyRecordProcessor : RecordProcessor<ChannelKey, LogRecord>
			{
			/// <summary>
			/// Maps each channel to its owning object so that CreateHandle, which the base calls,
			/// can pass the owner to the new MessageFeed.
			/// </summary>
			private readonly Dictionary<ChannelKey, IMonitoringObject> m_mapInv = new Dictionary<ChannelKey, IMonitoringObject>();

			public MyRecordProcessor(SIC comparer, SF getKey, SP isTcMessage, TOperations tOps, TimeSpan tot, TimeSpan tolerance,
									 STOps getTs, ILogger logger)
				: base(comparer, getKey, isTcMessage, tOps, tot, tolerance, getTs, logger, C_MAX_COUNT, C_MAX_EXPIRATION_TIME_MINS)
				{
				}

			protected override HighLowHandle<LogRecord> CreateHandle(ChannelKey key, ILogger logger = null)
				{
				// The Dictionary indexer throws KeyNotFoundException when no owner is mapped, so
				// CreateHandler must register the key before GetOrAddHandler runs.
				return new MessageFeed(m_mapInv[key], key, TimeSpan.FromMinutes(C_MAX_EXPIRATION_TIME_MINS), logger);
				}

			public override void ClearFeedsAndRecords()
				{
				base.ClearFeedsAndRecords();
				m_mapInv.Clear();
				}


			public IMessageFeed<LogRecord> GetOrAddFeed(ChannelKey key, IMonitoringObject obj)
				{
				// The cast holds because CreateHandle builds every handle as a MessageFeed.
				return (IMessageFeed<LogRecord>)CreateHandler(key, obj);
				}

			public IMessageFeed<LogRecord> GetFeed(ChannelKey key)
				{
				return (IMessageFeed<LogRecord>)GetHandler(key);
				}

			public void ProcessObjects(IEnumerable<IMonitoringObject> added, IEnumerable<IMonitoringObject> removed)
				{
				if (removed != null)
					{
					var visitor = new MessageFeedVisitor();
					visitor.Run(removed);
					// Parts and ChannelKeys are read by the same index, so the visitor fills them
					// as parallel lists.
					for (Int32 ind = 0; ind < visitor.Parts.Count; ++ind)
						ForgetHandler(visitor.ChannelKeys[ind]);
					}

				if (added != null)
					{
					var visitor = new MessageFeedVisitor();
					visitor.Run(added);
					for (Int32 ind = 0; ind < visitor.Parts.Count; ++ind)
						CreateHandler(visitor.ChannelKeys[ind], visitor.Parts[ind]);
					}
				}

			private HighLowHandle<LogRecord> CreateHandler(ChannelKey key, IMonitoringObject obj)
				{
				// The first owner registered for a key is kept; a later object for the same key
				// does not replace it until the key is forgotten.
				if (!m_mapInv.ContainsKey(key))
					m_mapInv.Add(key, obj);
				return GetOrAddHandler(key);
				}

			private void ForgetHandler(ChannelKey key)
				{
				if (m_mapInv.ContainsKey(key))
					m_mapInv.Remove(key);
				// RemoveHandler is called even when the key had no mapping.
				RemoveHandler(key);
				}
			}

		private sealed class MessageFeed : HighLowHandle<LogRecord>, IMessageFeed<LogRecord>, INotifyPropertyChanged
			{
			private FilteredIndexedQueue<LogRecord> m_items;
			public readonly ChannelKey Key;

			public IMonitoringObject Owner { get; }

			public IList<LogRecord> Items
				{
				get
					{
					m_locker.EnterReadLock();
					try
						{
						return m_items;
						}
					finally
						{
						m_locker.ExitReadLock();
						}
					}
				}

			public Watch.Objects.Rest.Data.Parts.StateInfo State { get; }
			public String Name => State.Name;
			/// <summary>
			/// Item1 counts voice and Item2 counts data. The tuple is swapped as a whole, so a
			/// reader never sees a half-updated pair.
			/// </summary>
			private Tuple<Int32, Int32> m_ongoingVoiceOrData = Tuple.Create(0 /* voice */, 0 /* data */);

			public Tuple<Int32, Int32> OngoingVoiceOrDataCounts()
				{
				return m_ongoingVoiceOrData;
				}

			private Boolean m_isControlChannel;

			public Boolean IsControlChannel
				{
				get { return m_isControlChannel; }
				set
					{
					if (value != m_isControlChannel)
						{
						m_isControlChannel = value;
						OnPropertyChanged();
						}
					}
				}

			private readonly ReaderWriterLockSlim m_locker = new ReaderWriterLockSlim();

			public MessageFeed(IMonitoringObject owner, ChannelKey key, TimeSpan life, ILogger logger) : base(logger)
				{
				Key = key;
				Owner = owner;
				// Records are ordered by Start and expire after the given life. They are capped at
				// 60000, with every record accepted by the filter.
				m_items = new FilteredIndexedQueue<LogRecord>(false, C_INITIAL_COUNT, C_MAX_COUNT, x => x.Start, life, (_ => true));

				State = owner.State;
				State.PropertyChanged += State_PropertyChanged;

				// Repeater slots also track the control-channel flag. Calling the handler once
				// with null args sets the current value before any change event arrives.
				if (owner is Objects.Mototrbo.RepeaterSlotObj moto)
					{
					moto.SlotData.PropertyChanged += Slot_PropertyChanged;

					Slot_PropertyChanged(moto.SlotData, null);
					}
				}

			/// <summary>
			/// The write lock keeps a sweep from running during GoUp's Add.
			/// </summary>
			public override void TryRemoveExpired(long nowTicks)
				{
				m_locker.EnterWriteLock();
				try
					{
					m_items.TryRemoveExpired(nowTicks);
					}
				finally
					{
					m_locker.ExitWriteLock();
					}
				}

			protected override void GoUp(Item item)
				{
				// The base bookkeeping runs first, then the record is stored under the write lock.
				base.GoUp(item);
				m_locker.EnterWriteLock();
				try
					{
					m_items.Add(item.Value);
					}
				finally
					{
					m_locker.ExitWriteLock();
					}

				// A voice record gives (1, 0); any other protocol counts as data, giving (0, 1).
				m_ongoingVoiceOrData = item.Value.Protocol == NotifyClass.Voice // channel info indicates voice only
					? Tuple.Create(1, 0)
					: Tuple.Create(0, 1);
				}

			protected override void GoDown(Item down, Boolean receivedAtOnce, DateTimeEx ts, LogRecord next)
				{
				base.GoDown(down, receivedAtOnce, ts, next);
				// Going down clears both counts, whatever the previous record was.
				m_ongoingVoiceOrData = Tuple.Create(0, 0);
				}

			private void State_PropertyChanged(object sender, PropertyChangedEventArgs e)
				{
				if ((sender as Watch.Objects.Rest.Data.Parts.StateInfo) is Watch.Objects.Rest.Data.Parts.StateInfo info)
					{
					// When the client disconnects, the ongoing record is closed with the current
					// time as its end and the given reason.
					if (e.PropertyName == nameof(info.ClientStatus) && info.ClientStatus == Watch.Objects.Rest.Data.Parts.ConnectionStatus.Disconnected)
						TryGoDown(CloseRecord, "Closed due to disconnect");
					}
				}

			private void Slot_PropertyChanged(object sender, PropertyChangedEventArgs e)
				{
				if ((sender as Watch.Objects.Rest.Data.RepeaterSlot) is Watch.Objects.Rest.Data.RepeaterSlot slot)
					IsControlChannel = slot.IsControlChannel;
				}

			public event PropertyChangedEventHandler PropertyChanged;

			/// <summary>
			/// CallerMemberName fills in the calling property's name, here IsControlChannel.
			/// </summary>
			private void OnPropertyChanged([CallerMemberName] String propertyName = null)
				{
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
				}
			}
		}
	}
