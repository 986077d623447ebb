/*
 * Request with only the inherited ReportParamsRequest parameters, marked with the
 * LoadPresetRequest command. It adds no fields.
 */
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Notifications
{
    public class PresetLoadRequest : ReportParamsRequest
    {
        public override CommandEnum Command
        {
            get
            {
                return CommandEnum.LoadPresetRequest;
            }
        }
    }
}
