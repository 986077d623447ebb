/*
 * Round-trips configuration objects through their XML forms and through ConfigBase.Copy, the
 * binary copy. Each read-back result is compared by equality, so a field that is lost or changed
 * fails the test. The objects cover a CapMax system with one RF site element, a SwiftAgent with a
 * maintenance end and no position, weekly database maintenance, and incoming email over POP3.
 */
using System;
using System.Net;
using GALVETIX.Shared.Notifications.Pop3;
using GALVETIX.Shared.Status;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using Xunit;

namespace GALVETIX.Tests.Objects
{
    public class ConfigXmlTests
    {
        [Fact]
        public void CapMax_ReadsBackFromBothXmlFormsAndTheBinaryCopy()
        {
            var max = new ConfigCapMax("Max 1", DateTimeEx.Now) { Latitude = 55.75, Longitude = 37.62 };
            // The parent's id is generated first because the element copies max.Guid just below,
            // and that value would otherwise be unset.
            max.GenerateIdIfNeeded();
            var element = new ConfigCapMaxElement
            {
                Guid = max.Guid,
                Name = "RF site 3",
                SiteId = 3,
                PeerId = 5,
                HostName = "127.0.0.1",
                BaseIP = IPAddress.Parse("127.0.0.0"),
                Latitude = 55.7,
                Longitude = 37.6,
                SystemType = ApplicationTypes.MAX_RFSiteRouter
            };
            element.GenerateIdIfNeeded();
            max.Elements.Add(element);

            // ConfigBase.Create rebuilds the object from either XML form, and the cast expects the
            // same concrete type back.
            var fromXml = (ConfigCapMax)ConfigBase.Create(max.Xml);
            var fromXml2 = (ConfigCapMax)ConfigBase.Create(max.Xml2);

            Assert.Equal(max, fromXml);
            Assert.Equal(max, fromXml2);
            // Reading Xml2 and writing Xml must reproduce the original Xml text, so both forms
            // carry the same data.
            Assert.Equal(max.Xml, fromXml2.Xml);
            Assert.Equal(max, ConfigBase.Copy(max));
        }

        [Fact]
        public void SwiftAgent_ReadsBackItsMaintenanceEndAndAnUnsetPositionFromXml()
        {
            var agent = new ConfigSwiftAgent(Guid.NewGuid(), "Agent 1", "192.168.0.100", 8002, MonitoringLevel.Monitored,
                null, null, null, DateTimeEx.Now, null, null) { MaintenanceModeEndTime = new DateTimeEx(2026, 3, 1, 12, 0, 0) };

            var read = (ConfigSwiftAgent)ConfigBase.Create(agent.Xml);

            Assert.Equal(agent.MaintenanceModeEndTime, read.MaintenanceModeEndTime);
            // A position never set must read back as null.
            Assert.Null(read.Latitude);
            Assert.Null(read.Longitude);
        }

        [Fact]
        public void DatabaseMaintenance_BinaryCopyKeepsTheWeeklyDayAndTheFieldsAfterIt()
        {
            var maintenance = new ConfigDatabaseMaintenance
            {
                Mode = ConfigDatabaseMaintenance.TimeRangeType.RunEveryWeek,
                DayForWeekScheduler = DayOfWeek.Friday,
                TimeOfDayForWeekScheduler = TimeSpan.FromHours(3),
                DayForMonthScheduler = 15,
                LogSizeThreasholdInMB = 512
            };

            var copy = ConfigBase.Copy(maintenance);

            // The weekly day is checked on its own; the equality below then covers the fields
            // after it.
            Assert.Equal(DayOfWeek.Friday, copy.DayForWeekScheduler);
            Assert.Equal(maintenance, copy);
        }

        [Fact]
        public void EmailIncoming_BinaryCopyKeepsThePop3Protocol()
        {
            // The copy must keep POP3 as set, not fall back to another protocol.
            var copy = ConfigBase.Copy(new ConfigEmailIncoming { Protocol = IncomingEmailProtocol.POP3 });

            Assert.Equal(IncomingEmailProtocol.POP3, copy.Protocol);
        }
    }
}
