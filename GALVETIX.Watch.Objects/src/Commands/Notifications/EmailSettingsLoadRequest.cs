/*
 * Request with only the inherited ReportParamsRequest parameters, marked with the
 * LoadEmailSettingsRequest command. It adds no fields.
 */
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Notifications
{
    public class EmailSettingsLoadRequest : ReportParamsRequest
    {
        public override CommandEnum Command
        {
            get
            {
                return CommandEnum.LoadEmailSettingsRequest;
            }
        }
    }
}
