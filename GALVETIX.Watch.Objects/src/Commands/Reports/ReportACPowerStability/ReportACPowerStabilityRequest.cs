/*
 * Request with only the inherited ReportParamsRequest parameters, marked with the
 * ReportExtPowerStabilityRequest command. It adds no fields.
 */
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportACPowerStability
{
    public class ReportACPowerStabilityRequest : ReportParamsRequest
    {
        public override CommandEnum Command
        {
            get { return CommandEnum.ReportExtPowerStabilityRequest; }
        }
    }
}
