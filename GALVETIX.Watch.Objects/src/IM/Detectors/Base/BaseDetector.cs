/*
 * Base for incident detectors: a subclass's Detect decides when a status event should open an
 * incident, builds it with GenerateRecord from the rule in Settings, and reports it either as a
 * new incident or as an event added to an existing one. Settings must be set before GenerateRecord
 * or Filter run, as both read it without a null check.
 */
using System;
using System.Linq;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.IM.Detectors.Base
{
  public abstract class BaseDetector
  {
    #region Public fields

    /// <summary>
    /// Raised with a null sender when a new incident has been built.
    /// </summary>
    public event EventHandler<IncidentRecord> CreateIncedentEvent;
    public void Fire(IncidentRecord arg)
    {
      CreateIncedentEvent?.Invoke(null,arg);
    }

    /// <summary>
    /// Raised with a null sender when another event joins an incident already reported as new.
    /// </summary>
    public event EventHandler<EventIncidentEventArgs> AddEventToIncedentEvent;
    public void Fire(IncidentRecord incident, StatusEvent ev)
    {
      AddEventToIncedentEvent?.Invoke(null, new EventIncidentEventArgs(ev, incident));
    }

    /// <summary>
    /// Параметры события
    /// </summary>
    public DetectionRuleRecord Settings { get; set; }

    /// <summary>
    /// Заполняем инциендт
    /// </summary>
    public IncidentCategory Category { get; set; }
    /// <summary>
    /// Заполняем инциендт
    /// </summary>
    public IncidentSubCategory SubCategory { get; set; }

    public DetectionRuleType EventType { get; set; }

    /// <summary>
    /// Описание
    /// </summary>
    public abstract void Detect(object sender, DetectionEventArgs eventArgs);

    #endregion

    #region Constructor

    protected BaseDetector()
    { }

    protected BaseDetector(DetectionRuleRecord settings)
    {
      Settings = settings;
    }

    #endregion

    #region Public and private methods

    /// <summary>
    /// Builds a fresh incident: id 0, status New, current time, new Guid, no description, zero
    /// durations and unset expiration flags, with priority, rule, threshold, period, count and
    /// presets taken from Settings; the event is the first entry of Events.
    /// </summary>
    public virtual IncidentRecord GenerateRecord(StatusEvent ev)
    {
      int id = 0;
      // A rule with DefaultType is named from the resource string for that value; otherwise its
      // own Name is used.
      var name =  Settings.DefaultType != null
              ? Resources.ResourceManager.GetString($"Enum_DefaultDetectionRuleType_{Settings.DefaultType}")
              : Settings.Name;
      var resolutionPlanDateTimeEx = default(DateTimeEx?);
      var createDateTime = DateTimeEx.Now;
      var guid = Guid.NewGuid();
      bool monitoring = false;
      TimeSpan incidentDuration = TimeSpan.Zero;
      TimeSpan incidentServerDuration = TimeSpan.Zero;
      var isDurationExpirationm = default(bool?);
      var isServerExpiration = default(bool?);
      var description = (string) null;
      WatchKey wid = default(WatchKey);

      // Only device events carry a Wid; other events leave the default WatchKey.
      var deviceStatusEvent = ev as DeviceStatusEvent;
      if(deviceStatusEvent != null)
        wid = deviceStatusEvent.Wid;

      return new IncidentRecord(id, Category, SubCategory, Settings.Priority, IncidentStatus.New, createDateTime, name, description, guid, monitoring, incidentDuration, incidentServerDuration, isDurationExpirationm, isServerExpiration, Settings.Rule, Settings.ThresholdValue, Settings.PeriodOfEmergence, Settings.MaxCountEmergence, Settings.CreationPreset?.Guid, Settings.EditPreset?.Guid, Settings.ClosePreset?.Guid, wid)
      {
        CreationPreset = Settings.CreationPreset,
        EditPreset = Settings.EditPreset,
        ClosePreset = Settings.ClosePreset,
        Events = new System.Collections.Generic.List<StatusEvent>{ev}
    };
    }

    /// <summary>
    /// True only for a device event whose Wid and DataState are both listed in the rule's settings;
    /// any other event type is rejected.
    /// </summary>
    public bool Filter(DetectionEventArgs eventArgs)
    {
      var deviceStatusEvent = eventArgs.Event as DeviceStatusEvent;
      if (deviceStatusEvent == null)
        return false;

      if (!Settings.Wids.Contains(deviceStatusEvent.Wid))
        return false;

      if (!Settings.SelectedStates.Contains(deviceStatusEvent.DataState))
        return false;

      return true;
    }

    #endregion
  }
}
