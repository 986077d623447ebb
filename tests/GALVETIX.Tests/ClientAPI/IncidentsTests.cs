/*
 * Runs the incident and detection-rule commands of the client API against a WatchServerProcess on
 * the loopback address, logged in as supervisor. xUnit builds a new instance for each test, so
 * each test gets its own server object and Client, and Dispose closes both afterwards. The
 * incident test attaches its IncidentImChanged handler before connecting, then lists, closes,
 * reloads and archives one incident in that order, each step's checks resting on the one before.
 * The rule test adds, lists and deletes rules through two local helpers and compares rule names in
 * the order they are listed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GALVETIX.Shared.Network;
using GALVETIX.Shared.Network.Client;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Commands.IM;
using GALVETIX.Watch.Objects.Commands.IM.Detection;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.IM.Detection;
using GALVETIX.Watch.Objects.IM.Filter.Statuses;
using Xunit;

namespace GALVETIX.Tests.ClientAPI
{
    public class IncidentsTests : IDisposable
    {
        readonly WatchServerProcess m_server = new WatchServerProcess();
        readonly Client m_client = new Client(new TcpNetworkClient(new NetworkCrypter()), null);

        public void Dispose()
        {
            // Any exception from Disconnect is ignored so that m_server.Dispose still runs.
            try { m_client.Disconnect(); } catch { }
            m_server.Dispose();
        }

        void connect()
        {
            // The password is the login repeated, and every call sends a device with a new random
            // Guid.
            m_client.Connect(new NetworkConnectionParam("127.0.0.1", m_server.Port), "supervisor", "supervisor", new Device(Guid.NewGuid(), DeviceType.PC, "test console"));
        }

        /// <summary>
        /// The incident desktop's round: its list under the default status filter, closing the
        /// owned incident with a comment (the change and the comment reach the desktop's
        /// incident-changed handler in the history), reloading it, and archiving it.
        /// </summary>
        [Fact]
        public void OwnIncident_IsListed_Closed_AndArchived()
        {
            // TrySetResult keeps only the first pushed record, and later pushes neither replace it
            // nor throw.
            var changed = new TaskCompletionSource<IncidentRecord>();
            m_client.IncidentImChanged += (s, e) => changed.TrySetResult(e.Item);
            connect();
            var filter = new StatusesParams(false);
            // Exactly one loaded incident must pass the default status filter for the login
            // "supervisor".
            var incident = Assert.Single(m_client.LoadIncidents().Where(x => filter.Passed("supervisor", x)));
            // The same incident fails the filter for "operator", so the filter's answer depends on
            // the login passed.
            Assert.False(filter.Passed("operator", incident));

            // The status is changed on the local record, which the edit request then carries with
            // its comment and login.
            incident.Status = IncidentStatus.Closed;
            Assert.True(m_client.ExecuteSyncCommand<IncidentEditRequest, IncidentEditResponse>(new IncidentEditRequest(incident, "fixed", "supervisor")).Success);
            // Wait returns false after 10 s with no push, which fails the assertion instead of
            // hanging the test.
            Assert.True(changed.Task.Wait(TimeSpan.FromSeconds(10)));
            var change = Assert.Single(changed.Task.Result.History);
            // The single history entry must show InWork to Closed, so the incident is expected to
            // start as InWork.
            Assert.Equal(("fixed", "supervisor", IncidentStatus.InWork, IncidentStatus.Closed), (change.CommentText, change.UserLogin, change.OldStatus, change.NewStatus));
            Assert.NotNull(changed.Task.Result.CloseDateTime);
            var reloaded = m_client.ExecuteSyncCommand<IncidentIMRequest, IncidentIMResponse>(new IncidentIMRequest { Guid = incident.Guid }).Record;
            Assert.Equal(IncidentStatus.Closed, reloaded.Status);

            Assert.True(m_client.ExecuteSyncCommand<IncidentArchiveRequest, IncidentArchiveResponse>(new IncidentArchiveRequest { Guids = new List<Guid> { incident.Guid } }).Success);
            // The whole list is empty, not just the filtered one, so the archived incident is
            // expected to be the only one loaded.
            Assert.Empty(m_client.LoadIncidents());
        }

        /// <summary>
        /// Two rules added one after the other, as the rules page sends a new rule (Id 0), both
        /// stay; a rule sent as deleted goes.
        /// </summary>
        [Fact]
        public void NewDetectionRules_AllStay_ADeletedOneGoes()
        {
            connect();
            // Each added record has no Id set, and the response's DetectionRules must hold exactly
            // one record, which the helper returns.
            DetectionRuleRecord add(string name) => Assert.Single(m_client.ExecuteSyncCommand<DetectionRuleAddOrUpdateRequest, DetectionRuleAddOrUpdateResponse>(
                new DetectionRuleAddOrUpdateRequest(new DetectionRuleRecord { Name = name, Rule = DetectionRuleType.MainList[IncidentType.TryingToLogInWithWrongPassword] })).DetectionRules);
            List<string> load() => m_client.ExecuteSyncCommand<DetectionRulesRequest, DetectionRulesResponse>(new DetectionRulesRequest()).Records.Select(r => r.Name).ToList();

            add("First");
            var second = add("Second");
            // "Lost connection" exists before any add, and new rules follow it in the order they
            // were added.
            Assert.Equal(new[] { "Lost connection", "First", "Second" }, load());

            // The deletion is sent through the same add-or-update request, using the record the
            // server returned rather than a new one.
            second.IsDeleted = true;
            m_client.ExecuteSyncCommand<DetectionRuleAddOrUpdateRequest, DetectionRuleAddOrUpdateResponse>(new DetectionRuleAddOrUpdateRequest(second));
            Assert.Equal(new[] { "Lost connection", "First" }, load());
        }
    }
}
