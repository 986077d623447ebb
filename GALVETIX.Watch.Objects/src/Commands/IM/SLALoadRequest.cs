/*
 * Asks for the SLA records under CMD_INCIDENT_LOAD_SLA and serializes only what
 * ReportParamsRequest carries.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.IM;

namespace GALVETIX.Watch.Objects.Commands.IM
{
    public class SLALoadRequest : ReportParamsRequest
    {
        public override CommandEnum Command => CommandEnum.CMD_INCIDENT_LOAD_SLA;
    }
}
