/*
 * Pairs a status event with the existing incident it is added to, for the add-event notification.
 */
using System;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;

namespace GALVETIX.Watch.Objects.IM.Detectors
{
  public class EventIncidentEventArgs : EventArgs
  {
    public StatusEvent Event { get; set; }
    public IncidentRecord Incident { get; set; }

    public EventIncidentEventArgs(StatusEvent ev, IncidentRecord incident)
    {
      Event = ev;
      Incident = incident;
    }
  }
}
