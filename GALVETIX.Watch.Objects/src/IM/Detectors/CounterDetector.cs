/*
 * Opens an incident when at least MaxCountEmergence matching events with the same parameter hash
 * arrive within PeriodOfEmergence. Events collect per hash in m_eventHistoryList; once the count
 * is reached the list moves into a new incident held in m_currentIncidents. A timer removes that
 * incident after one more PeriodOfEmergence, or FinaliseIncident removes it earlier by Guid. While
 * an incident is current, each later event with its hash is appended to it and reported through
 * the add-event notification instead of being counted.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Lock;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Watch.Objects.IM.Detectors.Base;
using Timer = System.Timers.Timer;

namespace GALVETIX.Watch.Objects.IM.Detectors
{
  public class CounterDetector : BaseDetector
  {
    #region Private fields

    /// <summary>
    /// Per-hash events not yet part of an incident; guarded by locking the dictionary itself.
    /// </summary>
    private Dictionary<int,List<StatusEvent>> m_eventHistoryList              = new Dictionary<int, List<StatusEvent>>();
    private ConcurrentDictionary<int,IncidentRecord> m_currentIncidents       = new ConcurrentDictionary<int, IncidentRecord>();
    /// <summary>
    /// Equipment seen sending a Connect state, used to ignore Disconnect events from equipment
    /// never seen connecting.
    /// </summary>
    private List<WatchKey> m_connectedEquipment                                = new List<WatchKey>();

    #endregion

    #region Constructor

    public CounterDetector(DetectionRuleRecord settings)
    :base(settings)
    {

    }

    #endregion

    #region Public and private methods

    public override void Detect(object sender, DetectionEventArgs args)
    {
      var ev = args.Event;

      if(ev == null) return;

      //Пропускаем события, помеченные как maintenance
      if (ev.InMaintenanceMode) return;

      if (Settings == null || !Settings.IsEnabled) return;
      if (!Settings.Rule.StatusEventTypesList.Contains(args.Event.EventType)) return;

      try
      {
        if (Settings.Rule.UseEquipment)
        {
          var deviceStatusEvent = ev as DeviceStatusEvent;
          if (deviceStatusEvent == null) 
            return;

          if (!Settings.IsSelectAllTree && Settings.Wids != null && !Settings.Wids.Contains(deviceStatusEvent.Wid)) 
            return;

          using (LockManager.Lock(m_connectedEquipment))
          {
            // A Connect is recorded before the state filter, so equipment is tracked even when
            // Connect is not among SelectedStates.
            if (deviceStatusEvent.DataState == WatchEventType.Connect && !m_connectedEquipment.Contains(deviceStatusEvent.Wid))
              m_connectedEquipment.Add(deviceStatusEvent.Wid);

            if (!Settings.SelectedStates.Contains(deviceStatusEvent.DataState)) return;

            if (deviceStatusEvent.DataState == WatchEventType.Disconnect && !m_connectedEquipment.Contains(deviceStatusEvent.Wid))
              return;
          }
        }

        var hash = ev.GetHashForParams();
        if (m_currentIncidents.TryGetValue(hash, out var incident))
        {
          incident.Events.Add(args.Event);
          Fire(incident, args.Event);
          return;
        }

        using (LockManager.Lock(m_eventHistoryList))
        {
          if (m_eventHistoryList.ContainsKey(hash))
            m_eventHistoryList[hash].Add(ev);
          else
            m_eventHistoryList.Add(hash, new List<StatusEvent> { ev });

          var currList = m_eventHistoryList[hash];
          // Drops events older than the newest one minus PeriodOfEmergence. Example: period 10
          // min, count 3; events at minutes 0, 4 and 9 leave three entries and open an incident;
          // had the third come at minute 12, the cutoff of 2 removes the minute-0 event and two
          // remain, so nothing opens.
          currList.RemoveAll(el => el.DateTime < ev.DateTime.Subtract(Settings.PeriodOfEmergence));

          if (currList.Count < Settings.MaxCountEmergence) return;

          // The record is built from the latest event, then its Events list is replaced by the
          // history list, which the incident takes over and which leaves the history.
          var newIncident = GenerateRecord(currList.OrderBy(el=>el.DateTime).Last());
          newIncident.Events = currList;
          m_eventHistoryList.Remove(hash);

          m_currentIncidents[hash] = newIncident;

          Fire(newIncident);

          // After PeriodOfEmergence the timer ends the incident's current state, and later events
          // with this hash start a fresh count.
          var t = new Timer
          {
            Interval = Settings.PeriodOfEmergence.TotalMilliseconds
          };
          var hashCopy = hash;
          t.Elapsed += (s, e) => TimerOnTick(s, e, hashCopy);
          t.Disposed += TimerOnDisposed;
          t.Start();
        }
      }
      catch
      {
      }
    }

    private void TimerOnDisposed(object sender, EventArgs e)
    {
      if (!(sender is Timer timer)) return;

      timer.Disposed -= TimerOnDisposed;
    }

    /// <summary>
    /// Stops the timer, drops the incident for its hash and disposes the timer, which also runs
    /// TimerOnDisposed to unsubscribe.
    /// </summary>
    private void TimerOnTick(object sender, EventArgs e, int hash)
    {
      if (!(sender is Timer timer)) return;

      timer.Stop();

      if (m_currentIncidents.ContainsKey(hash))
      {
        m_currentIncidents.TryRemove(hash, out _);
      }

      timer.Dispose();
    }

    /// <summary>
    /// Закрытие инцидента
    /// </summary>
    public void FinaliseIncident(Guid guid)
    {
      // Searches by Guid because incidents are keyed by parameter hash; an unknown Guid is
      // ignored.
      var kvp = m_currentIncidents.FirstOrDefault(el => el.Value.Guid == guid);
      if (kvp.Value == null) 
        return;

      m_currentIncidents.TryRemove(kvp.Key, out var _);
    }

    #endregion
  }
}
