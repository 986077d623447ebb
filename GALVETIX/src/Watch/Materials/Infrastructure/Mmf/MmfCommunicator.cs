/*
 * Exchanges text messages between processes through named, system-wide memory-mapped files guarded
 * by a shared named mutex. One instance may write to one file and read another; callers queue
 * strings with SendData, and a 300 ms timer started by Start rewrites the whole queue into the
 * write file and reads the other file, raising ReceivedMmfData once for every record number not
 * seen on the previous tick. Each file holds a 4-byte length at offset 0 followed by that many
 * UTF-8 bytes of a packed list of "number|text" entries. Queue and tracking state is shared
 * between callers and the timer thread under m_lockObj.
 */
using System;
using System.Collections.Generic;
using System.IO.MemoryMappedFiles;
using System.Text;
using System.Threading;
using System.Timers;
using GALVETIX.Time;
using System.Security.Principal;
using System.Security.AccessControl;

namespace GALVETIX.Watch.Materials.Infrastructure.Mmf
{
	public class MmfCommunicator
	{
		/// <summary>
		/// Capacity used when opening each file, 5 MiB, so at most 5242876 payload bytes fit after
		/// the 4-byte length.
		/// </summary>
		private readonly static long m_Size = 5242880; // 10 * 1024 * 1024 * 0.5 = 5242880

		private MemoryMappedFile m_mmfForWrite;
		/// <summary>
		/// Opened on first use and then kept for the life of the instance.
		/// </summary>
		private MemoryMappedFile m_mmfForRead;

		private string m_mutexName = string.Empty;
		// Обмен действует в одну строну, т.е. можно будет только писать или читать
		private string m_mmfNameForWrite = string.Empty;
		private string m_mmfNameForRead = string.Empty;
		/// <summary>
		/// Both names carry the Global\ prefix and stay empty when that direction is unused.
		/// </summary>
		public string MmfNameForWrite { get { return m_mmfNameForWrite; } }
		public string MmfNameForRead { get { return m_mmfNameForRead; } }

		/// <summary>
		/// Records still published; every write sends all of them, not only new ones, until they
		/// age out or ClearFiles runs.
		/// </summary>
		private List<MmfRecord> m_toWriteArray = new List<MmfRecord>();
		/// <summary>
		/// Entries decoded by the last successful read(), keyed by record number.
		/// </summary>
		private Dictionary<int, string> m_readedData = new Dictionary<int, string>();
		private System.Timers.Timer m_timer;
		private object m_lockObj = new object();

		/// <summary>
		/// MinValue makes the first tick run the purge at once.
		/// </summary>
		private DateTimeEx m_lastClearDate = DateTimeEx.MinValue;
		/// <summary>
		/// Record numbers present at the last write, used to skip rewriting an unchanged queue.
		/// </summary>
		private List<int> m_lastWrited = new List<int>();
		/// <summary>
		/// Record numbers seen on the previous tick; a key counts as new only if absent here.
		/// </summary>
		private List<int> m_lastReaded = new List<int>();
		/// <summary>
		/// Incremented before use, so the first queued record gets number 1.
		/// </summary>
		private int m_totalOutputCounter = 0;

		/// <summary>
		/// Raised once per new record with its text, on a thread-pool thread.
		/// </summary>
		public event NewMmfDataDelegateEventHandler ReceivedMmfData;

		/// <summary>
		/// At least one name must be set, the two must differ ignoring case, and a mutex name is
		/// required; the Global\ prefix makes processes in other sessions open the same kernel
		/// objects.
		/// </summary>
		public MmfCommunicator(string forWrite, string forRead, string mutex)
		{
			if(string.IsNullOrEmpty(forWrite) && string.IsNullOrEmpty(forRead))
			{
				throw new Exception("Id for read and id for write are empty.");
			}

			if(string.Compare(forWrite, forRead, StringComparison.OrdinalIgnoreCase) == 0)
			{
				throw new Exception("Duplicate names for read and for write.");
			}

			if(string.IsNullOrEmpty(mutex))
			{
				throw new Exception("Mutex name is empty");
			}

			if(!string.IsNullOrEmpty(forWrite))
			{
				m_mmfNameForWrite = "Global\\mmf_" + forWrite;
			}

			if(!string.IsNullOrEmpty(forRead))
			{
				m_mmfNameForRead = "Global\\mmf_" + forRead;
			}

			m_mutexName = "Global\\mutex_" + mutex;
		}

		/// <summary>
		/// Because Stop runs first, starting also flushes the current queue; on a fresh instance
		/// that writes a zero-length payload.
		/// </summary>
		public void Start()
		{
			Stop(); // На всякий случай стопаем, если был запущен.

			m_timer = new System.Timers.Timer(300);
			m_timer.Start();
			m_timer.Elapsed += m_timer_Elapsed;
		}

		/// <summary>
		/// Nulling m_timer also keeps a running tick from re-attaching its handler; the final write
		/// runs under the lock and any exception is ignored.
		/// </summary>
		public void Stop()
		{
			if(m_timer != null)
			{
				m_timer.Stop();
				m_timer.Elapsed -= m_timer_Elapsed;
				m_timer = null;
			}

			// Отправка данных перед остановкой
			try
			{
				using(var lockItem = Lock.LockManager.Lock(m_lockObj))
					write();
			}
			catch ( Exception ) { }
		}

		/// <summary>
		/// Only queues the text under the lock; it reaches the file on the next tick or on Stop.
		/// </summary>
		public void SendData(string data)
		{
			if(data == null)
			{
				return;
			}

			using(var lockItem = Lock.LockManager.Lock(m_lockObj))
			{
				m_totalOutputCounter++;
				MmfRecord rec = new MmfRecord(data, m_totalOutputCounter);
				m_toWriteArray.Add(rec);
			}
		}

		public void SendMessage(string message)
		{
			SendData(message);
		}

		/// <summary>
		/// Empties both files by writing 0 into their length fields, opening them if needed, then
		/// drops all queued, read and remembered records; this happens only if the mutex is
		/// obtained within 3000 ms, and any exception is swallowed.
		/// </summary>
		public void ClearFiles()
		{
			Mutex mutex = null;
			using(var lockItem = Lock.LockManager.Lock(m_lockObj))
			try
			{
				mutex = CreateMutex(m_mutexName);

				if(mutex.WaitOne(3000))
				{
					if(m_mmfForRead == null && !string.IsNullOrWhiteSpace(m_mmfNameForRead))
					{
						m_mmfForRead = openMmfFile(m_mmfNameForRead, m_Size);
					}
					if(m_mmfForRead != null)
					{
						using(var va = m_mmfForRead.CreateViewAccessor(0, 0, MemoryMappedFileAccess.ReadWrite))
						{
							va.Write(0, 0);
						}
					}

					if(m_mmfForWrite == null && !string.IsNullOrWhiteSpace(m_mmfNameForWrite))
					{
						m_mmfForWrite = openMmfFile(m_mmfNameForWrite, m_Size);
					}
					if(m_mmfForWrite != null)
					{
						using(var va = m_mmfForWrite.CreateViewAccessor(0, 0, MemoryMappedFileAccess.ReadWrite))
						{
							va.Write(0, 0);
						}
					}

					m_toWriteArray.Clear();
					m_readedData.Clear();
					m_lastWrited.Clear();
					// With m_lastReaded empty, records whose numbers were already seen are raised
					// again if they reappear.
					m_lastReaded.Clear();
				}
			}
			catch
			{

			}
			finally
			{
				if(mutex != null)
				{
					try
					{
						mutex.ReleaseMutex();
					}
					catch { }
				}
			}
		}

		/// <summary>
		/// Запись данных.
		/// </summary>
		private void write()
		{
			// Both callers hold m_lockObj while this reads m_toWriteArray; the named mutex then
			// keeps other processes off the file during the rewrite.
			if (string.IsNullOrEmpty(m_mmfNameForWrite))
			{
				return; // То ничего не пишем.
			}

			Mutex mutex = null;
			try
			{
				mutex = CreateMutex(m_mutexName);

				if(mutex.WaitOne(3000))
				{
					#region Упаковка и помещение в файл
					byte[] data = null;
					if(m_toWriteArray.Count > 0)
					{
						List<string> dataCollection = new List<string>();
						foreach(MmfRecord rec in m_toWriteArray)
						{
							// Record 7 with text "ping" becomes "7|ping", the form parseStr splits
							// on the reading side.
							dataCollection.Add(rec.UniqRecordNumber + "|" + rec.Data);
						}

						string zipped = StringPackHelper.PackStr(dataCollection.ToArray());
						data = Encoding.UTF8.GetBytes(zipped);
					}

					// An empty queue still writes, storing length 0 so readers see no records.
					if(data == null)
					{
						data = new byte[0];
					}

					if(m_mmfForWrite == null)
					{
						m_mmfForWrite = openMmfFile(m_mmfNameForWrite, m_Size);
					}

					using(var view = m_mmfForWrite.CreateViewAccessor(0, 0, MemoryMappedFileAccess.ReadWrite))
					{
						// Length first, then bytes from offset 4; a 10-byte payload fills offsets
						// 4 to 13.
						view.Write(0, data.Length);
						for(int n = 0; n < data.Length; n++)
						{
							view.Write(4 + n, data[n]);
						}
					}

					#endregion
				}
			}
			catch ( Exception ) { throw; }
			finally
			{
				if (mutex != null)
				{
					try
					{
						mutex.ReleaseMutex();
					}
					catch { }
				}
			}
		}

		/// <summary>
		/// Timer-side read that replaces m_readedData with the file's current records; the caller
		/// holds m_lockObj and any exception is swallowed.
		/// </summary>
		private void read()
		{
			if(string.IsNullOrEmpty(m_mmfNameForRead))
			{
				return; // Тогда тупо ничего не читаем
			}

			Mutex mutex = null;
			try
			{
				mutex = CreateMutex(m_mutexName);

				if(mutex.WaitOne(3000))
				{
					if(m_mmfForRead == null)
					{
						m_mmfForRead = openMmfFile(m_mmfNameForRead, m_Size);
					}

					List<byte> data = new List<byte>();

					using(var view = m_mmfForRead.CreateViewAccessor(0, 0, MemoryMappedFileAccess.ReadWrite))
					{
						// A length of 0, from a cleared file or an empty queue, yields no records.
						int sizestream = view.ReadInt32(0);
						for(int n = 0; n < sizestream; n++)
						{
							byte dt = view.ReadByte(4 + n);
							data.Add(dt);
						}
					}

					// Cleared only once the mutex is held, so after a wait timeout the previous
					// contents stay and the tick finds nothing new.
					m_readedData.Clear();
					if(data.Count > 0)
					{
						string allstr = Encoding.UTF8.GetString(data.ToArray());

						string[] unzipedList = StringPackHelper.UnpackStr(allstr);

						foreach(string item in unzipedList)
						{
							string[] strData = parseStr(item);
							// parseStr always returns a number here; entries without a usable
							// number come back as -1 and are dropped below.
							int counter = int.Parse(strData[0]);
							string itemStream = strData[1];

							if(counter >= 0)
							{
								// A repeated number keeps the last entry seen with it.
								if(m_readedData.ContainsKey(counter))
								{
									m_readedData[counter] = itemStream;
								}
								else
								{
									m_readedData.Add(counter, itemStream);
								}
							}
						}
					}
				}
			}
			catch ( Exception ) { }
			finally
			{
				if (mutex != null)
				{
					try
					{
						mutex.ReleaseMutex();
					}
					catch { }
				}
			}
		}

		/// <summary>
		/// One-shot read that leaves the timer's tracking state alone and takes no m_lockObj lock;
		/// returns null without a read name, otherwise whatever was decoded, possibly nothing after
		/// a mutex timeout or an error.
		/// </summary>
		public Dictionary<int, string> Read()
		{
			var result = new Dictionary<int, string>();

			if(string.IsNullOrEmpty(m_mmfNameForRead))
			{
				return null; // Тогда тупо ничего не читаем
			}

			Mutex mutex = null;
			try
			{
				mutex = CreateMutex(m_mutexName);

				if(mutex.WaitOne(3000))
				{
					if(m_mmfForRead == null)
					{
						m_mmfForRead = openMmfFile(m_mmfNameForRead, m_Size);
					}

					List<byte> data = new List<byte>();

					// A read-only view is enough because this path never changes the file.
					using(var view = m_mmfForRead.CreateViewAccessor(0, 0, MemoryMappedFileAccess.Read))
					{
						int sizestream = view.ReadInt32(0);
						for(int n = 0; n < sizestream; n++)
						{
							byte dt = view.ReadByte(4 + n);
							data.Add(dt);
						}
					}

					if(data.Count > 0)
					{
						string allstr = Encoding.UTF8.GetString(data.ToArray());

						string[] unzipedList = StringPackHelper.UnpackStr(allstr);

						foreach(string item in unzipedList)
						{
							string[] strData = parseStr(item);
							int counter = int.Parse(strData[0]);
							string itemStream = strData[1];

							if(counter >= 0)
							{
								if(result.ContainsKey(counter))
								{
									result[counter] = itemStream;
								}
								else
								{
									result.Add(counter, itemStream);
								}
							}
						}
					}
				}
			}
			catch ( Exception ) { }
			finally
			{
				if (mutex != null)
				{
					try
					{
						mutex.ReleaseMutex();
					}
					catch { }
				}
			}

			return result;
		}

		/// <summary>
		/// While the handler is detached, later ticks find nothing to run, so ticks never overlap.
		/// </summary>
		void m_timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			m_timer.Elapsed -= m_timer_Elapsed; // Мы не даём таймеру работать!

			try
			{
				#region Периодический сброс старых данных
				// At most every 3000 ms, records older than 10000 ms are dropped; a record queued
				// at t leaves at the first purge after t+10000.
				if(!string.IsNullOrEmpty(m_mmfNameForWrite) && TimeExpired(m_lastClearDate, 3000))
				using(var lockItem = Lock.LockManager.Lock(m_lockObj))
				{
					List<MmfRecord> forDeleteArray = new List<MmfRecord>();
					foreach(MmfRecord item in m_toWriteArray)
					{
						if(TimeExpired(item.CreatedDate, 10000))
						{
							forDeleteArray.Add(item);
						}
					}

					foreach(var item in forDeleteArray)
					{
						m_toWriteArray.Remove(item);
					}

					m_lastClearDate = DateTimeEx.Now; // Перепланирование сброса данных
				}
				#endregion

				if(!string.IsNullOrEmpty(m_mmfNameForWrite))
				{
					using(var lockItem = Lock.LockManager.Lock(m_lockObj))
					{
						{
							// The write is skipped when the queue holds the same numbers in the
							// same order as last time, e.g. [5,6] against [5,6]; adding 7 or
							// purging 5 causes a rewrite.
							bool different = false;
							if(m_lastWrited.Count == m_toWriteArray.Count)
							{
								for(int n = 0; n < m_toWriteArray.Count; n++)
								{
									if(m_lastWrited[n] != m_toWriteArray[n].UniqRecordNumber)
									{
										different = true;
										break;
									}
								}
							}
							else
							{
								different = true;
							}

							// If write throws, m_lastWrited is left as it was, so the next tick
							// tries again.
							if(different)
							{
								// 1. Пишем в MMF
								write();
								// 2. Записываем в память массив последних отосланных данных
								m_lastWrited.Clear();
								foreach(MmfRecord item in m_toWriteArray)
								{
									m_lastWrited.Add(item.UniqRecordNumber);
								}
							}
						}
					}
				}

				if(!string.IsNullOrEmpty(m_mmfNameForRead))
				{
					// Sorted so new messages are raised in ascending record number.
					SortedDictionary<int, string> newData = new SortedDictionary<int, string>();

					using(var lockItem = Lock.LockManager.Lock(m_lockObj))
					{
						{
							read();
							foreach(int key in m_readedData.Keys)
							{
								// The writer republishes its whole queue on every write, so
								// without this check each message would be raised on every tick
								// until it aged out.
								if(!m_lastReaded.Contains(key))
								{
									newData.Add(key, m_readedData[key]);
								}
							}
							m_lastReaded.Clear();
							m_lastReaded.AddRange(m_readedData.Keys);
						}
					}

					if(newData.Count > 0)
					{
						if(ReceivedMmfData != null)
						{
							// Handlers run on a thread-pool thread outside the lock; an exception
							// from one ends delivery of the rest of this batch.
							System.Threading.ThreadPool.QueueUserWorkItem((a)=>
							{
								try
								{
									foreach(string message in newData.Values)
									{
										if (ReceivedMmfData != null)
										{
											ReceivedMmfData(this, new NewMmfDataEventArgs(message));
										}
									}
								}
								catch
								{

								}
							});
						}
					}
				}
			}
			catch ( Exception ) { }

			// After Stop, m_timer is null and the handler stays detached.
			if(m_timer != null)
				m_timer.Elapsed += m_timer_Elapsed; // Мы возобновляем таймер!
		}

		/// <summary>
		/// Looks for '|' only in the first 8 characters, keeping digits before it: "12|hi" gives
		/// {"12","hi"}, "x|hi" gives {"-1","hi"}, no '|' in range gives {"-1", whole string}, null
		/// gives {"0",""}; at most seven digits precede a found '|', so TryParse cannot overflow.
		/// </summary>
		private static string[] parseStr(string str)
		{
			if(str == null) return new string[] { "0", "" };

			int idx = -1;
			StringBuilder wstr = new StringBuilder();
			for(int n = 0; n < 8 && n < str.Length; n++)
			{
				char c = str[n];
				if(c == '|')
				{
					idx = n;
					break;
				}

				if(c == '0' || c == '1' || c == '2' || c == '3' || c == '4' || c == '5' || c == '6' || c == '7' || c == '8' || c == '9')
				{
					wstr.Append(c);
				}
			}

			if(idx >= 0)
			{
				string message = str.Substring(idx + 1);

				int counter = -1;
				if(!Int32.TryParse(wstr.ToString(), out counter))
				{
					counter = -1;
				}

				return new string[] { counter.ToString(), message };
			}
			else
			{
				return new string[] { "-1", str };
			}
		}

		#region Something
		/// <summary>
		/// The mutex is created unowned, and Everyone gets full control so processes under other
		/// accounts can share it.
		/// </summary>
		public static Mutex CreateMutex(string mutexName)
		{
			var mutexSecurity = new MutexSecurity();
			var rule = new MutexAccessRule(EveryoneAccount, MutexRights.FullControl, AccessControlType.Allow);
			mutexSecurity.AddAccessRule(rule);
			bool createdNew;
			return new Mutex(false, mutexName, out createdNew, mutexSecurity);
		}

		public static NTAccount EveryoneAccount
		{
			get
			{
				// Resolved from the well-known world SID, so the account name matches the system's
				// language.
				return (NTAccount)(new SecurityIdentifier(WellKnownSidType.WorldSid, null).Translate(typeof(NTAccount)));
			}
		}

		/// <summary>
		/// Opens the mapping through MmfHelper on a separate thread and polls every 10 ms for up to
		/// 2000 ms; if not ready by then, the thread is interrupted, aborted if still running, and
		/// the helper's exception or a generic one is thrown.
		/// </summary>
		private static MemoryMappedFile openMmfFile(string fileName, long capacity)
		{
			MmfHelper helper = new MmfHelper(fileName, capacity, EveryoneAccount);
			Thread thr = new Thread(helper.OpenMmfFile);
			thr.Name = "Thread for open MMF file";
			thr.Start();

			DateTimeEx startTime = DateTimeEx.Now;
			while(!helper.Ready && !TimeExpired(startTime, 2000))
			{
				Thread.Sleep(10);
			}
			if(!helper.Ready)
			{
				Exception exx = helper.Exception;
				try
				{
					thr.Interrupt();
				}
				catch { }
				Thread.Sleep(10);
				if(thr.ThreadState != ThreadState.Stopped)
				{
					try
					{
						thr.Abort();
					}
					catch { }
				}
				if(exx != null)
				{
					throw exx;
				}
				else
				{
					throw new Exception("Can not open MMF file by unknown reason.");
				}
			}
			else if(helper.Exception != null)
			{
				throw helper.Exception;
			}
			return helper.Result;
		}

		/// <summary>
		/// False while startDate is in the future; otherwise true once now reaches startDate plus
		/// the interval, e.g. start t with 3000 ms is expired from t+3000 on.
		/// </summary>
		public static bool TimeExpired(DateTimeEx startDate, double intervalInMilliseconds)
		{
			if(startDate > DateTimeEx.Now) return false;

			if(DateTimeEx.Now >= startDate.AddMilliseconds(intervalInMilliseconds)) return true;

			return false;
		}
		#endregion Something
	}
}
