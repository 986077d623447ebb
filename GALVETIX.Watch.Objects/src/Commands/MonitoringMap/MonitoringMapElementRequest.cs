/*
 * Asks for the monitoring map elements that match a filter under CMD_GET_MONITORING_MAP_ELEMENT,
 * drawn at a given symbol size.
 */
using System.IO;

using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.MonitoringMap
{
    public class MonitoringMapElementRequest : ReportParamsRequest
    {
        public FilterModel FilterModel { get; set; }
        public int SymbolSize;

        public override CommandEnum Command => CommandEnum.CMD_GET_MONITORING_MAP_ELEMENT;

        public MonitoringMapElementRequest()
        {
        }

        public MonitoringMapElementRequest(FilterModel filterModel, int symbolSize)
        {
            SymbolSize = symbolSize;
            FilterModel = filterModel;
        }

        public override void Serialize(BinaryWriter writer)
        {
            // The ReportParamsRequest fields come first, then SymbolSize, then the filter, and
            // Deserialize reads them in the same order. FilterModel must be set before sending.
            base.Serialize(writer);
            writer.Write(SymbolSize);
            FilterModel.Serialize(writer);
        }

        public override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            SymbolSize = reader.ReadInt32();
            FilterModel = new FilterModel(reader);
        }
    }
}
