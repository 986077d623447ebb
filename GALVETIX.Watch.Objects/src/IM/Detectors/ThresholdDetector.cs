/*
 * Keeps one incident per parameter hash while threshold events stay at or above ThresholdValue,
 * and clears it once a value falls below.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Lock;
using GALVETIX.Watch.Objects.IM.Detection;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Watch.Objects.IM.Detectors.Base;

namespace GALVETIX.Watch.Objects.IM.Detectors
{
  public class ThresholdDetector : BaseDetector
  {
    #region Private fields

    private Dictionary<int, IncidentRecord> m_currentIncidents = new Dictionary<int, IncidentRecord>();

    #endregion

    #region Constructor

    public ThresholdDetector(DetectionRuleRecord settings)
    :base(settings)
    {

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

      var evnt = statusEvent as ThresholdDetectionEvent;
      if(evnt == null)
        return;
      if(Settings == null || !Settings.IsEnabled)
        return;
      if (!Settings.Rule.StatusEventTypesList.Contains(statusEvent.EventType))
        return;

      try
      {
        // Incidents are raised while the dictionary lock is held, so handlers run inside it.
        using (LockManager.Lock(m_currentIncidents))
        {
          var hash = evnt.GetHashForParams();
          // Example with threshold 80: value 85 opens an incident, 90 is reported as an added
          // event, 70 removes the stored incident, and 95 then opens a new one. A value equal to
          // the threshold counts as reaching it.
          if (Settings.ThresholdValue <= evnt.Value)
          {
            IncidentRecord incident;
            if (m_currentIncidents.TryGetValue(hash, out incident))
            {
              Fire(incident, statusEvent);
              return;
            }

            var newIncident = GenerateRecord(evnt);
            Fire(newIncident);
            // Later events for this hash are passed only through the add-event notification; this
            // class does not append them to the record's Events.
            m_currentIncidents.Add(hash, newIncident);
            return;
          }

          if (Settings.ThresholdValue > evnt.Value && m_currentIncidents.ContainsKey(hash))
            m_currentIncidents.Remove(hash);
        }
      }
      catch
      {
      }
    }
    #endregion
  }
}
