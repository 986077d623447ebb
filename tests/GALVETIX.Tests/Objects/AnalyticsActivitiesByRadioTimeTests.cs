/*
 * Checks that an AnalyticsActivitiesByRadioTimeResponse survives a binary Serialize and
 * Deserialize through one MemoryStream. Each SourcePieResult2 should keep its own Protocol, alias
 * and Value, and a list that was never filled should read back empty.
 */
using System.IO;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByRadio;
using GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByRadio;
using Xunit;

namespace GALVETIX.Tests.Objects
{
    public class AnalyticsActivitiesByRadioTimeTests
    {
        [Fact]
        public void Response_RoundTripKeepsEachRecordsProtocol()
        {
            // The two inbound-query records differ in protocol, and the second has no alias.
            // RadioOutQuery gets nothing, so an empty list must read back as empty.
            var result = new RadioTimeResult();
            result.RadioInQuery.Add(new SourcePieResult2 { SourceId = 5, SourceAlias = "R5", Value = 3, Protocol = ProtocolEnum.GpsProtocol });
            result.RadioInQuery.Add(new SourcePieResult2 { SourceId = 6, Value = 1, Protocol = ProtocolEnum.OtherProtocols });
            result.RadioOutResponses.Add(new SourcePieResult2 { SourceId = 7, Value = 9, Protocol = ProtocolEnum.ArsProtocol });
            var mem = new MemoryStream();
            new AnalyticsActivitiesByRadioTimeResponse { ResultValue = result }.Serialize(new BinaryWriter(mem));
            // Rewinding is required because the writer left the position at the end, where the
            // reader would find nothing.
            mem.Position = 0;

            var read = new AnalyticsActivitiesByRadioTimeResponse();
            read.Deserialize(new BinaryReader(mem));

            Assert.Equal(new[] { ProtocolEnum.GpsProtocol, ProtocolEnum.OtherProtocols }, read.ResultValue.RadioInQuery.ConvertAll(r => r.Protocol).ToArray());
            Assert.Equal("R5", read.ResultValue.RadioInQuery[0].SourceAlias);
            Assert.Equal(9, read.ResultValue.RadioOutResponses[0].Value);
            Assert.Empty(read.ResultValue.RadioOutQuery);
            // Position equal to Length means Deserialize consumed exactly the bytes Serialize
            // wrote, with none left over and none read past.
            Assert.Equal(mem.Length, mem.Position);
        }
    }
}
