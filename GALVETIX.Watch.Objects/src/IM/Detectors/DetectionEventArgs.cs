/*
 * Carries the status event handed to each detector's Detect method.
 */
using System;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;

namespace GALVETIX.Watch.Objects.IM.Detectors
{
  public class DetectionEventArgs : EventArgs
  {
    #region Public fields

    public StatusEvent Event { get; set; }

    #endregion
  }
}
