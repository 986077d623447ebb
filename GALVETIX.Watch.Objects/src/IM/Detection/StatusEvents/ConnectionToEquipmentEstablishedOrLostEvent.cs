/*
 * Reports a device's connection to equipment being established or lost as a duration event. The
 * event is hashed by device key and described by aliases and state.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Watch.Objects.Rest.Helper;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents {
  public class ConnectionToEquipmentEstablishedOrLostEvent : DeviceDurationDetectionEvent {

    public sealed override StatusEventTypesEnum EventType { get; protected set; }
      = StatusEventTypesEnum.ConnectionToEquipmentEstablishedOrLost;

    public ConnectionToEquipmentEstablishedOrLostEvent() { }

    /// <summary>
    /// Passes true as the base's last argument for every state except Connect.
    /// </summary>
    public ConnectionToEquipmentEstablishedOrLostEvent(DateTimeEx dateTime, WatchKey wid,
      WatchEventType dataState)
      : base(dateTime, wid, dataState, dataState != WatchEventType.Connect) { }

    public override int GetHashForParams() {
      return GetHash(JsonSerializer.Write(Wid));
    }

    /// <summary>
    /// SystemAlias and a space are prefixed only when present, giving "Device: A B, State: ..." or
    /// just "Device: B, State: ...".
    /// </summary>
    public override string GetTextForParams() {
      return $"Device: {(string.IsNullOrWhiteSpace(SystemAlias) ? "" : SystemAlias + " ") + DeviceAlias}, State: {GetDataStateName()}";
    }
  }
}
