/*
 * Defines a device status event for busy channels, with a fixed event type, one hash shared by
 * every instance, and display text naming the device.
 */
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Watch.Objects.Rest.Helper;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents {
  public class ChannelsInTheSystemAreBusyEvent : DeviceStatusEvent {

    public sealed override StatusEventTypesEnum EventType { get; protected set; }
      = StatusEventTypesEnum.ChannelsAreBusy;

    public ChannelsInTheSystemAreBusyEvent() {
    }

    /// <summary>
    /// The data state is always Unset for this event.
    /// </summary>
    public ChannelsInTheSystemAreBusyEvent(DateTimeEx dateTime, WatchKey wid)
      : base(dateTime, wid, WatchEventType.Unset) {
    }

    /// <summary>
    /// Every instance hashes to 0, so all busy-channel events share one hash regardless of device.
    /// </summary>
    public override int GetHashForParams() {
      return 0;
    }

    public override string GetTextForParams() {
      // A blank SystemAlias is dropped along with its space, so aliases "S1" and "Cam" give
      // "Device: S1 Cam", and a blank system alias gives "Device: Cam".
      return $"Device: {(string.IsNullOrWhiteSpace(SystemAlias) ? "" : SystemAlias + " ") + DeviceAlias}";
    }
  }
}
