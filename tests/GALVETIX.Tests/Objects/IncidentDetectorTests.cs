/*
 * Drives the incident detectors through Detect with hand-built events and collects what they raise
 * through CreateIncedentEvent and AddEventToIncedentEvent. CounterDetector should open one
 * incident when MaxCountEmergence events of one login fall inside a sliding PeriodOfEmergence
 * window. It should hand later events to that open incident, and it should forget its counted
 * events once the incident is finalised. DurationDetector runs on real time through Thread.Sleep
 * and should raise only for a start that no stop follows within the period.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Time;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.IM.Detection;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents;
using GALVETIX.Watch.Objects.IM.Detectors;
using Xunit;

namespace GALVETIX.Tests.Objects
{
    public class IncidentDetectorTests
    {
        [Fact]
        public void CounterDetector_RaisesOneIncidentWhenTheCountIsReachedInsideThePeriod()
        {
            var settings = new DetectionRuleRecord
            {
                Rule = DetectionRuleType.MainList[IncidentType.TryingToLogInWithWrongPassword],
                MaxCountEmergence = 3,
                PeriodOfEmergence = TimeSpan.FromMinutes(5)
            };
            var detector = new CounterDetector(settings);
            var incidents = new List<IncidentRecord>();
            var added = 0;
            detector.CreateIncedentEvent += (s, incident) => incidents.Add(incident);
            detector.AddEventToIncedentEvent += (s, e) => added++;
            // Every event time is an offset in minutes from this one start, so the window can be
            // traced exactly.
            var start = new DateTimeEx(2026, 1, 1, 10, 0, 0);
            void Login(string login, int minute) => detector.Detect(null, new DetectionEventArgs
            {
                Event = new LoginDetectedEvent(start.AddMinutes(minute), login, "127.0.0.1", "desk")
            });

            Login("bob", 0);
            Login("bob", 10);
            Login("alice", 11);
            Login("bob", 12);
            // After minute 12 the counted login has only two events within five minutes. The other
            // login's event at 11 is counted apart, so nothing has been raised yet.
            Assert.Empty(incidents);

            // Minute 0 has left the five-minute window, so 10, 12 and 13 make the three.
            Login("bob", 13);
            Assert.Single(incidents);
            // The incident carries exactly the three events that reached the count.
            Assert.Equal(3, incidents[0].Events.Count);

            // An event arriving while the incident is open goes to AddEventToIncedentEvent once
            // and must not open a second incident.
            Login("bob", 14);
            Assert.Single(incidents);
            Assert.Equal(1, added);
        }

        [Fact]
        public void CounterDetector_AfterTheIncidentCloses_CountsAFreshBurst()
        {
            var settings = new DetectionRuleRecord
            {
                Rule = DetectionRuleType.MainList[IncidentType.TryingToLogInWithWrongPassword],
                MaxCountEmergence = 3,
                PeriodOfEmergence = TimeSpan.FromMinutes(5)
            };
            var detector = new CounterDetector(settings);
            var incidents = new List<IncidentRecord>();
            detector.CreateIncedentEvent += (s, incident) => incidents.Add(incident);
            var start = new DateTimeEx(2026, 1, 1, 10, 0, 0);
            void Login(int minute) => detector.Detect(null, new DetectionEventArgs
            {
                Event = new LoginDetectedEvent(start.AddMinutes(minute), "bob", "127.0.0.1", "desk")
            });

            Login(0);
            Login(1);
            Login(2);
            // Closing must drop the counted events: if minutes 1 and 2 stayed counted, minute 3
            // would make three again and raise a second incident. The closed incident also must
            // not take minute 3.
            detector.FinaliseIncident(incidents[0].Guid);
            Login(3);

            Assert.Single(incidents);
            Assert.Equal(3, incidents[0].Events.Count);
        }

        [Fact]
        public void DurationDetector_StartStopStart_RaisesOneIncident()
        {
            var settings = new DetectionRuleRecord
            {
                Rule = DetectionRuleType.MainList[IncidentType.LongtermLossOfConnectionWithTheBase],
                PeriodOfEmergence = TimeSpan.FromMilliseconds(300)
            };
            var detector = new DurationDetector(settings, new List<WatchKey>());
            var incidents = 0;
            // Interlocked is used because the incident is raised after the period runs out, while
            // the test thread is sleeping.
            detector.CreateIncedentEvent += (s, incident) => System.Threading.Interlocked.Increment(ref incidents);
            void Lost(bool isStart) => detector.Detect(null, new DetectionEventArgs
            {
                Event = new LongtermLossOfConnectionWithTheBaseEvent(DateTimeEx.Now, isStart, "main")
            });

            // The stop arrives well inside the 300 ms period, so the first start must raise
            // nothing. The second start, 150 ms later, gets no stop during the 1500 ms sleep and
            // raises the only incident.
            Lost(true);
            Lost(false);
            System.Threading.Thread.Sleep(150);
            Lost(true);
            System.Threading.Thread.Sleep(1500);

            Assert.Equal(1, incidents);
        }
    }
}
