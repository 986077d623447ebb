/*
 * Round-trips a TestConnectionResponse whose TestResult is a VrcTestResult. Deserialize must
 * rebuild that concrete type, not only the base result, with its serial number, four-part firmware
 * version and ordered name and value pairs, and read exactly what was written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GALVETIX.Watch.Objects.Commands.Configuration;
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult;
using Xunit;

namespace GALVETIX.Tests.Objects
{
    public class TestConnectionTests
    {
        [Fact]
        public void Response_BringsBackTheSelfTestResultAsItsOwnKind()
        {
            var response = new TestConnectionResponse
            {
                IsSuccess = true,
                TestResult = new VrcTestResult
                {
                    Success = true,
                    TextResult = "ok",
                    SerialNumber = "VRC-7",
                    FirmwareVersion = new Version(2, 4, 1, 0),
                    Parameters = new List<(string, string)> { ("Channel", "3"), ("Mode", "Digital") }
                }
            };
            var mem = new MemoryStream();
            response.Serialize(new BinaryWriter(mem));
            mem.Position = 0;

            var read = new TestConnectionResponse();
            read.Deserialize(new BinaryReader(mem));

            Assert.True(read.IsSuccess);
            // IsType needs exactly VrcTestResult, and the freshly made response has only the
            // stream to learn that from.
            var vrc = Assert.IsType<VrcTestResult>(read.TestResult);
            Assert.True(vrc.Success);
            Assert.Equal("ok", vrc.TextResult);
            Assert.Equal("VRC-7", vrc.SerialNumber);
            Assert.Equal(new Version(2, 4, 1, 0), vrc.FirmwareVersion);
            // Index 1 checks that the order of the parameters survives, not only their values.
            Assert.Equal(("Mode", "Digital"), vrc.Parameters[1]);
            Assert.Equal(mem.Length, mem.Position);
        }
    }
}
