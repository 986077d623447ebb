/*
 * Opens a new incident for every event that passes the rule's filters, with no grouping or
 * counting, so repeated events give repeated incidents.
 */
using System;
using System.Linq;
using GALVETIX.Watch.Objects.IM.Detection;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Watch.Objects.IM.Detectors.Base;

namespace GALVETIX.Watch.Objects.IM.Detectors
{
  public class EventDetector : BaseDetector
  {
    #region Constructor

    public EventDetector(DetectionRuleRecord settings)
    :base(settings)
    { }

    #endregion

    #region Public and private methods

    public override void Detect(object sender, DetectionEventArgs args)
    {
      var ev = args.Event;

      if(ev == null) return;

      //Пропускаем события, помеченные как maintenance
      if (ev.InMaintenanceMode) return;

      if(Settings == null || !Settings.IsEnabled) return;
      if (!Settings.Rule.StatusEventTypesList.Contains(args.Event.EventType)) return;

      // Exceptions during filtering or record building are caught and the event is dropped without
      // an incident.
      try
      {
        if (Settings.Rule.UseEquipment)
        {
          var evnt = args.Event as DeviceStatusEvent;
          if(evnt == null)
            return;

          if(!Settings.IsSelectAllTree && !Settings.Wids.Contains(evnt.Wid)) return;

          // States are compared by their byte values rather than as enum members.
          if(!Settings.SelectedStates.Select(el=>(byte)el).ToList().Contains((byte)evnt.DataState)) return;
        }

        var incident = GenerateRecord(args.Event);
        Fire(incident);
      }
      catch
      {
      }
    }

    #endregion
  }
}
