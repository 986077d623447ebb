/*
 * Opens an incident when a start event for a parameter hash is not followed by a stop event within
 * PeriodOfEmergence. A start stores the event in m_eventHistoryList and starts a one-shot timer; a
 * stop removes the entry; when the timer elapses and still finds its own event stored,
 * MyTimerOnTick reports an incident built from it. The connected-equipment list comes from the
 * caller and may be shared with other holders of the same list, so it is locked on each use.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Lock;
using GALVETIX.Watch.Objects.IM.Detection;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Watch.Objects.IM.Detectors.Base;
using Timer = System.Timers.Timer;

namespace GALVETIX.Watch.Objects.IM.Detectors
{
  public class DurationDetector : BaseDetector
  {
    #region Private fields

    private readonly List<WatchKey> m_connectedEquipment;
    private ConcurrentDictionary<int, StatusEvent> m_eventHistoryList         = new ConcurrentDictionary<int, StatusEvent>();

    #endregion

    #region Constructor

    public DurationDetector(DetectionRuleRecord settings, List<WatchKey> connectedEquipmentList)
    : base(settings)
    {
      m_connectedEquipment = connectedEquipmentList;
    }

    #endregion

    #region Public and private methods

    public override void Detect(object sender, DetectionEventArgs eventArgs)
    {
      var statusEvent = eventArgs.Event;
      if(statusEvent == null)
        return;

      //Пропускаем события, помеченные как maintenance
      if (statusEvent.InMaintenanceMode) return;

      var durationEvent = statusEvent as DurationDetectionEvent;
      var deviceDurationEvent = statusEvent as DeviceDurationDetectionEvent;
      if(Settings == null || !Settings.IsEnabled)
        return;
      if(durationEvent == null && deviceDurationEvent == null)
        return;
      if (!Settings.Rule.StatusEventTypesList.Contains(statusEvent.EventType))
        return;

      try
      {
        if (Settings.Rule.UseEquipment)
        {
          var evnt = statusEvent as DeviceDurationDetectionEvent;
          if(evnt == null)
            return;

          if(!Settings.IsSelectAllTree && !Settings.Wids.Contains(evnt.Wid)) return;

          #region WatchEventType handling

          using (LockManager.Lock(m_connectedEquipment))
          {
            if (evnt.DataState == WatchEventType.Connect && !m_connectedEquipment.Contains(evnt.Wid))
              m_connectedEquipment.Add(evnt.Wid);

            if (!Settings.SelectedStates.Contains(evnt.DataState)) 
              return;

            if (evnt.DataState == WatchEventType.Disconnect && !m_connectedEquipment.Contains(evnt.Wid)) 
              return;
          }

          #endregion
        }

        var hash = statusEvent.GetHashForParams();
        // Both casts cannot have failed here, so the device event is used only when the plain
        // duration cast gave null.
        var start = durationEvent?.Start ?? deviceDurationEvent.Start;
        var stop = durationEvent?.Stop ?? deviceDurationEvent.Stop;
        using (LockManager.Lock(m_eventHistoryList))
        {
          // A start for a hash already waiting is ignored, so the timer measures from the first
          // start. An event that is both start and stop is added here and removed just below, so
          // its timer finds nothing.
          if (start && !m_eventHistoryList.ContainsKey(hash))
          {
            m_eventHistoryList.TryAdd(hash, statusEvent);

            var t = new Timer
            {
              Interval = (int)Settings.PeriodOfEmergence.TotalMilliseconds
            };
            var hashCopy = hash;
            var eventCopy = statusEvent;
            t.Elapsed += (s, e) =>
            {
              // The reference check makes a timer act only for the event it was started for, not
              // for a later start stored under the same hash after a stop.
              if (m_eventHistoryList.TryGetValue(hashCopy, out var current) && ReferenceEquals(current, eventCopy))
                MyTimerOnTick(s, e, hashCopy);
              else
                t.Dispose();
            };
            t.Start();
          }

          // A Stop before the timer elapses removes the entry, so the timer later no longer finds
          // its own entry and fires no incident.
          if (stop && m_eventHistoryList.ContainsKey(hash))
            m_eventHistoryList.TryRemove(hash, out statusEvent);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Fires the incident but leaves the entry stored, so further starts for the hash are ignored
    /// until a stop removes it.
    /// </summary>
    private void MyTimerOnTick(object sender, EventArgs e, int hash)
    {
      if (!(sender is Timer timer)) return;

      timer.Stop();

      if (m_eventHistoryList.TryGetValue(hash, out var ev))
      {
        Fire(GenerateRecord(ev));
      }

      timer.Dispose();
    }

    #endregion
  }
}
