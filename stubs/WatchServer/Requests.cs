// Stand-in for the monitoring server: the table from each request the program sends to the handler that answers it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using GALVETIX.License;
using GALVETIX.Shared.Network;
using GALVETIX.Time;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.Auth.Users;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Aliasing;
using GALVETIX.Watch.Objects.Commands.AuthServer;
using GALVETIX.Watch.Objects.Commands.Configuration;
using GALVETIX.Watch.Objects.Commands.Dashboard;
using GALVETIX.Watch.Objects.Commands.Devices;
using GALVETIX.Watch.Objects.Commands.IM;
using GALVETIX.Watch.Objects.Commands.IM.Detection;
using GALVETIX.Watch.Objects.Commands.License;
using GALVETIX.Watch.Objects.Commands.LiveMonitor.SlotAudioClient;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Commands.Notifications;
using GALVETIX.Watch.Objects.Commands.RDAC;
using GALVETIX.Watch.Objects.Commands.Ranges;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByGroup;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByRadio;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsAllChannelsBusy;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsChannelsUsage;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsConcurrencyReport;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsDataOverview;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsFrequencyUsage;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsRSSILevelsGPSOnly;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsRssiLevelsAllData;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview.EngineeringView;
using GALVETIX.Watch.Objects.Commands.Reports.ReportACPowerStability;
using GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByGroup;
using GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByRadio;
using GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesOverTime;
using GALVETIX.Watch.Objects.Commands.Reports.ReportAllChannelsBusy;
using GALVETIX.Watch.Objects.Commands.Reports.ReportCallInterruptions;
using GALVETIX.Watch.Objects.Commands.Reports.ReportDegradationRssi;
using GALVETIX.Watch.Objects.Commands.Reports.ReportFrequencyUsage;
using GALVETIX.Watch.Objects.Commands.Reports.ReportGPSData;
using GALVETIX.Watch.Objects.Commands.Reports.ReportIncidents;
using GALVETIX.Watch.Objects.Commands.Reports.ReportNotification;
using GALVETIX.Watch.Objects.Commands.Reports.ReportQueued;
using GALVETIX.Watch.Objects.Commands.Reports.ReportRSSINoise;
using GALVETIX.Watch.Objects.Commands.Reports.ReportRCMMessages;
using GALVETIX.Watch.Objects.Commands.Reports.ReportTextMessages;
using GALVETIX.Watch.Objects.Commands.Reports.StatusEvents;
using GALVETIX.Watch.Objects.Commands.Server;
using GALVETIX.Watch.Objects.EngineMirroredObjects.Network;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets.Relative;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Watch.Objects.NotificationNew;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Helper;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics;
using GALVETIX.Shared.Smtp;
using GALVETIX.Watch.Objects.Config;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;

namespace WatchServer
{
    public sealed partial class Server
    {
        /// <summary>
        /// One request being answered: its GALVETIX.Watch.Objects request, a new response of the class the client
        /// reads, and who sent it.
        /// </summary>
        private sealed class Call
        {
            public Connection Connection;
            public Account Account;
            public RequestBase Request;
            public ResponseBase Response;
        }

        private readonly Dictionary<CommandEnum, (Type Request, Type Response, Func<Call, ResponseBase> Handle)> m_routes =
            new Dictionary<CommandEnum, (Type, Type, Func<Call, ResponseBase>)>();

        // What load requests answer, by response class; an item list for a subscription. Read from
        // the file's data when first asked for.
        private readonly Dictionary<Type, object> m_responses = new Dictionary<Type, object>();
        private readonly Dictionary<Type, Newtonsoft.Json.Linq.JToken> m_responseData = new Dictionary<Type, Newtonsoft.Json.Linq.JToken>();

        // The records lists and reports are made of, by record class; saves change them.
        private readonly Dictionary<Type, IList> m_records = new Dictionary<Type, IList>();

        private readonly Dictionary<Guid, HashSet<Guid>> m_devices = new Dictionary<Guid, HashSet<Guid>>();
        private readonly Dictionary<int, UserDto> m_users = new Dictionary<int, UserDto>();
        private (int SessionId, LockConfigResponse Holder)? m_configLock;
        private readonly Dictionary<uint, UdpClient> m_audio = new Dictionary<uint, UdpClient>();
        private uint m_lastAudioSession;

        private void route<TRequest, TResponse>(Func<Call, ResponseBase> handle) where TRequest : RequestBase where TResponse : ResponseBase
        {
            var command = ((RequestBase)Activator.CreateInstance(typeof(TRequest), true)).Command;
            m_routes.Add(command, (typeof(TRequest), typeof(TResponse), handle));
        }

        /// <summary>
        /// Every request the program sends, and its handler. Sign-in and its key are answered
        /// before a session exists (execute).
        /// </summary>
        private void buildRoutes()
        {
            // The session and the server
            route<LogoutRequest, LogoutResponse>(logout);
            route<ClientDeviceUpdateRequest, ClientDeviceUdpateResponse>(c => c.Response);
            route<ClientDeviceUpdate2Request, ClientDeviceUdpate2Response>(deviceUpdate);
            route<ClientAccountUpdateRequest, ClientAccountUpdateResponse>(c => new ClientAccountUpdateResponse { Email = c.Account.Email, Guid = c.Account.Guid });
            route<ServerConfigRequest, ServerConfigResponse>(serverConfig);
            route<DevicesRequest, DevicesResponse>(c => new DevicesResponse { Json = JsonSerializer.Write(m_data.DeviceTree) });
            route<DataRequest2, DataResponse2>(c => loadData((DataRequest2)c.Request));
            route<LicenseRequest, LicenseResponse>(c => new LicenseResponse
            {
                // The stand-in has no licence to give: it refuses, always.
                Result = ServerResultCodes.ServerErrorCode,
                ErrorText = "No licence is installed on this server",
                LicenseInfo = new LicenseInfo(),
            });
            route<MaintenanceModeChangedRequest, MaintenanceModeChangedResponse>(maintenance);
            route<UpdateElementLocationRequest, UpdateElementLocationResponse>(locate);
            route<TestConnectionRequest, TestConnectionResponse>(testConnection);
            route<RequestRdacCommand, ResponseRdacCommand>(rdac);

            // Accounts, users and bans
            route<GetAccountsRequest, GetAccountsResponse>(load);
            route<GetAccountsExtendedRequest, GetAccountsExtendedResponse>(c => new GetAccountsExtendedResponse { Items = extendedAccounts() });
            route<GetUsersRequest, GetUsersResponse>(c => new GetUsersResponse { Users = m_users.Values.ToList() });
            route<AccountAddRequest, AccountAddResponse>(c => accountsChanged(save(exists: false)(c)));
            route<AccountEditRequest, AccountEditResponse>(c => accountsChanged(editAccount(c)));
            route<BanAccountRequest, BanAccountResponse>(c => accountsChanged(ban(c, ((BanAccountRequest)c.Request).Target, AccountOp.Ban, ((BanAccountRequest)c.Request).Ban)));
            route<RemoveBanRequest, RemoveBanResponse>(c => accountsChanged(ban(c, ((RemoveBanRequest)c.Request).Target, AccountOp.Unban, null)));
            route<ForgetAllDevicesRequest, ForgetAllDevicesResponse>(forgetDevices);

            // Aliases, tags and ranges
            route<LoadRadioAliasesRequest, LoadRadioAliasesResponse>(load);
            route<LoadGroupAliasesRequest, LoadGroupAliasesResponse>(load);
            route<LoadRadioTagsRequest, LoadRadioTagsResponse>(load);
            route<UpdateRadioAliasesRequest, UpdateRadioAliasesResponse>(save());
            route<UpdateGroupAliasesRequest, UpdateGroupAliasesResponse>(save());
            route<UpdateTagsRequest, UpdateTagsResponse>(c => pushed(save()(c), CommandEnum.EVENT_MONITORING_RADIO_TAG_CHANGED, new RadioTagsChangedEventArgs(records<RadioTag>().ToList()).Serialize));
            route<ImportAliasesRequest, ImportAliasesResponse>(importAliases);
            route<LoadHealthAliasesRequest, LoadHealthAliasesResponse>(healthAliases);
            route<LoadPnRangeSetRequest, LoadPnRangeSetResponse>(load);
            route<LoadRssiRangeSetRequest, LoadRssiRangeSetResponse>(load);
            route<SetPnRangeSetRequest, SetPnRangeSetResponse>(c => pushed(save(typeof(LoadPnRangeSetResponse))(c), CommandEnum.EVENT_PN_CHANGED, ((SetPnRangeSetRequest)c.Request).RangeSet.Serialize));
            route<SetRssiRangeSetRequest, SetRssiRangeSetResponse>(c => pushed(save(typeof(LoadRssiRangeSetResponse))(c), CommandEnum.EVENT_RSSI_CHANGED, ((SetRssiRangeSetRequest)c.Request).RangeSet.Serialize));

            // E-mail, notification presets, incidents, detection rules and SLA
            route<EmailSettingsLoadRequest, EmailSettingsLoadResponse>(load);
            route<EmailSettingsEditRequest, EmailSettingsEditResponse>(c =>
            {
                // The page sends one side; the answer holds both, as now stored.
                save(typeof(EmailSettingsLoadResponse))(c);
                var settings = (EmailSettingsLoadResponse)stored(typeof(EmailSettingsLoadResponse));
                return new EmailSettingsEditResponse { ConfigEmail = settings.ConfigEmail, ConfigEmailIncoming = settings.ConfigEmailIncoming };
            });
            route<EmailGroupLoadRequest, EmailGroupLoadResponse>(load);
            route<EmailGroupEditRequest, EmailGroupEditResponse>(save());
            route<PresetLoadRequest, PresetLoadResponse>(load);
            route<PresetEditRequest, PresetEditResponse>(save());
            route<SendTestMessageRequest, SendTestMessageResponse>(testMessage);
            route<SendTestNotificationRequest, SendTestNotificationResponse>(testNotification);
            route<NotificationRecordEditRequest, NotificationRecordEditResponse>(editNotification);
            route<IncidentRecordsRequest, IncidentRecordsResponse>(load);
            route<IncidentIMRequest, IncidentIMResponse>(incident);
            route<IncidentEditRequest, IncidentEditResponse>(editIncident);
            route<IncidentArchiveRequest, IncidentArchiveResponse>(archive);
            route<DetectionRulesRequest, DetectionRulesResponse>(load);
            route<DetectionRuleAddOrUpdateRequest, DetectionRuleAddOrUpdateResponse>(save());
            route<SLALoadRequest, SLALoadResponse>(load);
            route<SLAEditRequest, SLAEditResponse>(save());

            // Server configuration and its lock
            route<ServerConfigurationRequest, ServerConfigurationResponse>(configuration);
            route<ApplyConfigRequest, ApplyConfigResponse>(applyConfig);
            route<CheckCanApplyConfigRequest, CheckCanApplyConfigResponse>(c => new CheckCanApplyConfigResponse { IsChanged = config.Cfg != config.CfgActual });
            route<LockConfigRequest, LockConfigResponse>(lockConfig);
            route<UnLockConfigRequest, UnLockConfigResponse>(c =>
            {
                m_configLock = configLockedBy(c) == null ? null : m_configLock;
                return new UnLockConfigResponse { IsSuccess = m_configLock == null };
            });
            route<LoadPeersSysGenericRequest, LoadPeersSysGenericResponse>(peers);

            // Subscriptions
            route<SubscribeDashboardRequest, SubscribeDashboardResponse>(c =>
                subscribe(c, ((SubscribeDashboardRequest)c.Request).System, ((SubscribeDashboardRequest)c.Request).UnSubscribe, CommandEnum.EVENT_DASHBOARD_DATA));
            route<SubscribeDashboardLiveDataRequest, SubscribeDashboardLiveDataResponse>(c =>
                subscribe(c, ((SubscribeDashboardLiveDataRequest)c.Request).System, ((SubscribeDashboardLiveDataRequest)c.Request).UnSubscribe, CommandEnum.EVENT_DASHBOARD_LIVE_DATA));
            route<RegisterSlotAudioClientRequest, RegisterSlotAudioClientResponse>(registerAudio);
            route<UnregisterSlotAudioClientRequest, UnregisterSlotAudioClientResponse>(unregisterAudio);

            // Lists of records, filtered by the request's filter
            route<ReportACPowerStabilityRequest, ReportACPowerStabilityResponse>(load);
            route<ReportActivitiesOverTimeRequest, ReportActivitiesOverTimeResponse>(load);
            route<ReportCallInterruptionsRequest, ReportCallInterruptionsResponse>(load);
            route<ReportGPSDataRequest, ReportGPSDataResponse>(load);
            route<ReportIncidentsRequest, ReporIncidentsResponse>(load);
            route<ReportNotificationRequest, ReportNotificationResponse>(load);
            route<ReportQueuedRequest, ReportQueuedResponse>(load);
            route<ReportRSSINoiseRequest, ReportRSSINoiseResponse>(load);
            route<ReportStatusEventRequest, ReportStatusEventResponse>(load);
            route<ReportTextMessagesRequest, ReportTextMessagesResponse>(load);
            route<ReportRCMMessagesRequest, ReportRCMMessagesResponse>(load);
            routeReports();
        }

        #region Generic handlers

        private IEnumerable<T> records<T>()
        {
            return m_records.TryGetValue(typeof(T), out var items) ? items.Cast<T>() : Enumerable.Empty<T>();
        }

        private ServerConfigurationResponse config
        {
            get
            {
                var config = (ServerConfigurationResponse)stored(typeof(ServerConfigurationResponse));
                config.Cfg = config.Cfg ?? new GALVETIX.Watch.Objects.Config.ConfigSystemTree();
                config.CfgActual = config.CfgActual ?? config.Cfg;
                return config;
            }
        }

        private object stored(Type type)
        {
            if (!m_responses.TryGetValue(type, out var value))
            {
                m_responses[type] = value = m_responseData.TryGetValue(type, out var data) ? DataReader.Read(data, type) : Activator.CreateInstance(type);
            }
            return value;
        }

        private static ResponseBase fail(Call c, string error)
        {
            c.Response.Result = ServerResultCodes.ServerErrorCode;
            c.Response.ErrorText = error;
            return c.Response;
        }

        /// <summary>
        /// The stored answer, its lists being the records of their class that pass the request's
        /// filter; where the answer tells of an items limit, no more than the filter's quantity.
        /// </summary>
        private ResponseBase load(Call c)
        {
            var response = (ResponseBase)stored(c.Response.GetType());
            var limit = (c.Request as ReportParamsRequest)?.Params?.QuantityParams;
            var exceeded = Member.Of(response.GetType()).FirstOrDefault(m => m.Name == "IsItemsLimitExceeded");
            foreach (var member in Member.Of(response.GetType()).Where(m => m.CanSet))
            {
                if (Member.ElementType(member.Type) is Type type && m_records.TryGetValue(type, out var items))
                {
                    var passed = items.Cast<object>().Where(x => passes(x, c.Request)).ToList();
                    var count = exceeded != null && limit?.IsAuto == false ? (int)limit.Value : passed.Count;
                    member.Set(response, Member.Collection(member.Type, passed.Take(count)));
                    exceeded?.Set(response, passed.Count > count);
                }
                else if (Member.ElementType(member.Type) != null && !member.Type.IsArray && member.Get(response) == null)
                {
                    member.Set(response, Member.Collection(member.Type, new object[0]));
                }
            }
            return response;
        }

        /// <summary>
        /// A save: each item the request carries replaces the record with its key (Guid, else Id)
        /// or is added, a new one (Id 0) under the next free Id; an item sent as deleted and "Remove"
        /// ids go; any other value replaces the member of its class in the target's stored answer.
        /// Members the response shares with the request echo it.
        /// </summary>
        private Func<Call, ResponseBase> save(Type target = null, bool? exists = null)
        {
            return c =>
            {
                var members = Member.Of(c.Request.GetType()).ToList();
                var remove = members.FirstOrDefault(m => m.Name == "Remove")?.Get(c.Request) as List<int>;
                foreach (var member in members.Where(m => m.Name != "Remove"))
                {
                    var value = member.Get(c.Request);
                    var elementType = Member.ElementType(member.Type);
                    if (value != null && m_records.TryGetValue(elementType ?? member.Type, out var items))
                    {
                        foreach (var item in elementType != null ? (IEnumerable)value : new[] { value })
                        {
                            if (Equals(Member.Key(item), 0))
                            {
                                Member.Of(item.GetType()).First(m => m.Name == "Id").Set(item, items.Cast<object>().Select(x => (int)Member.Key(x)).DefaultIfEmpty().Max() + 1);
                            }
                            var index = items.Cast<object>().ToList().FindIndex(x => Equals(Member.Key(x), Member.Key(item)));
                            if (exists == true && index < 0)
                            {
                                return fail(c, $"There is no {item.GetType().Name} {Member.Key(item)}");
                            }
                            if (exists == false && index >= 0)
                            {
                                return fail(c, $"{item.GetType().Name} {Member.Key(item)} exists already");
                            }
                            if (Member.Of(item.GetType()).FirstOrDefault(m => m.Name == "IsDeleted")?.Get(item) is true)
                            {
                                if (index >= 0) items.RemoveAt(index);
                            }
                            else if (index < 0) items.Add(item); else items[index] = item;
                        }
                        foreach (var item in items.Cast<object>().Where(x => remove?.Contains((int)Member.Key(x)) == true).ToList())
                        {
                            items.Remove(item);
                        }
                    }
                    else if (value != null && target != null)
                    {
                        Member.Of(target).FirstOrDefault(m => m.Type == member.Type && m.CanSet)?.Set(stored(target), value);
                    }
                    if (value != null)
                    {
                        Member.Of(c.Response.GetType()).FirstOrDefault(m => m.Name == member.Name && m.Type == member.Type && m.CanSet)?.Set(c.Response, value);
                    }
                }
                return c.Response;
            };
        }

        /// <summary>
        /// A record passes a report filter when its first time is in the filter's range and work
        /// hours, its first object key is one of the filter's objects or below one in the device
        /// tree, a call's protocol is one of the filter's messages and its source and target radios
        /// the filter's (a GPS report's call has a position), an incident's category, priority and
        /// owner are the filter's, and a status event's type is not unchecked. The incident report's
        /// statuses are flag sets that StatusesParams.Passed does not tell apart: not applied.
        /// </summary>
        private bool passes(object record, RequestBase request)
        {
            var filter = (request as ReportParamsRequest)?.Params;
            if (filter == null)
            {
                return true;
            }
            var values = Member.Of(record.GetType()).Select(m => m.Get(record)).ToList();
            var range = filter.TimeParams?.GetRange();
            var time = values.OfType<DateTimeEx>().Take(1).ToList();
            if (range != null && time.Any(t => t < range.Begin || t > range.End)
                || filter.WorkHoursParams?.IsEnabled == true && time.Any(t => !filter.WorkHoursParams.ContainsPoint(t)))
            {
                return false;
            }
            var keys = filter.GetStructureModel().WatchKeys.ToList();
            var wid = values.OfType<WatchKey>().Where(k => k.IsNotNull).Take(1).ToList();
            if (keys.Count > 0 && wid.Any(w => !keys.Any(k => ancestors(w).Contains(k))))
            {
                return false;
            }
            switch (record)
            {
                case LogRecord call:
                    var radios = records<RadioAlias>().ToList();
                    return filter.MessagesParams?.Passed(call.Protocol, call.ProtocolSubType) != false
                        && filter.SubscribersSourceParams?.Passed(radios, call.SourceId) != false
                        && filter.SubscribersTargetParams?.Passed(radios, call.TargetId) != false
                        && !(request is ReportGPSDataRequest && (call.GpsLatitude == null || call.GpsLongitude == null));
                case IncidentRecord incident:
                    return filter.CategoryIMParams?.Passed(incident.Category, incident.SubCategory) != false
                        && (filter.PrioritiesParams?.IsEnabled != true || filter.PrioritiesParams.Passed(null, incident))
                        && filter.OwnerUsersParams?.Passed(null, incident) != false;
                case StatusEvent status:
                    return !(filter.StatusEventsParams?.StatusEvents.TryGetValue(status.EventType, out var on) == true && !on);
                default:
                    return true;
            }
        }

        /// <summary>
        /// The key and the keys of its parents in the device tree.
        /// </summary>
        private IEnumerable<WatchKey> ancestors(WatchKey wid)
        {
            yield return wid;
            for (var node = findNode(m_data.DeviceTree, wid)?.Parent; node != null; node = node.Parent)
            {
                if (node.Data != null) yield return node.Data.Wid;
            }
        }

        #endregion

        #region Handlers

        private ResponseBase logout(Call c)
        {
            var request = (LogoutRequest)c.Request;
            m_sessions.Remove(request.SessionId);
            if (m_users.Remove(request.SessionId)) usersChanged();
            c.Connection.SessionId = -1;
            return c.Response;
        }

        private ResponseBase deviceUpdate(Call c)
        {
            var device = ((ClientDeviceUpdate2Request)c.Request).Device;
            if (device != null)
            {
                (m_devices.TryGetValue(c.Account.Guid, out var devices) ? devices : m_devices[c.Account.Guid] = new HashSet<Guid>()).Add(device.DeviceId);
                if (m_users.TryGetValue(c.Connection.SessionId, out var user))
                {
                    user.Device = device;
                    push(CommandEnum.EVENT_USER_CHANGED, new UserChangedEventArgs(user).Serialize);
                }
            }
            return c.Response;
        }

        private ResponseBase forgetDevices(Call c)
        {
            var account = ((ForgetAllDevicesRequest)c.Request).Account;
            if (!records<Account>().Any(a => a.Guid == account.Guid))
            {
                return fail(c, "There is no account " + account.Login);
            }
            var response = (ForgetAllDevicesResponse)c.Response;
            response.AffectedDevices = m_devices.TryGetValue(account.Guid, out var devices) ? devices.Count : 0;
            m_devices.Remove(account.Guid);
            return response;
        }

        private ResponseBase serverConfig(Call c)
        {
            var settings = m_data.Server;
            // The version is that of the message assembly the stand-in is built with, the one its
            // clients are built with.
            var version = typeof(ServerConfigResponse).Assembly.GetName().Version;
            var description = new ServerDescription(ServerTypes.MonitoringServer, version, Port, 0, settings.EncryptData,
                settings.MinRssi, settings.MaxRssi, settings.DurationFormat);
            return new ServerConfigResponse { ServerConfig = description, ServerGuid = settings.Id };
        }

        /// <summary>
        /// A ban or unban is one more entry of the target's change log, which the extended account
        /// list returns and sign-in reads.
        /// </summary>
        private ResponseBase ban(Call c, Account target, AccountOp op, Ban ban)
        {
            if (!records<Account>().Any(a => a.Guid == target.Guid))
            {
                return fail(c, "There is no account " + target.Login);
            }
            m_records[typeof(AccountOperationInfo)].Add(new AccountOperationInfo(op, ban?.Reason ?? ((RemoveBanRequest)c.Request).Reason,
                DateTimeEx.Now, ban?.Expire, c.Account.Guid, target.Guid));
            return c.Response;
        }

        /// <summary>
        /// An edit changes what its options name: the password hash only when it was changed (the
        /// lists carry a placeholder for it); a delete takes the account off the list.
        /// </summary>
        private ResponseBase editAccount(Call c)
        {
            var request = (AccountEditRequest)c.Request;
            var accounts = m_records[typeof(Account)];
            var stored = records<Account>().FirstOrDefault(a => a.Guid == request.Account.Guid);
            if (stored == null)
            {
                return fail(c, "There is no account " + request.Account.Login);
            }
            if (request.Options.HasFlag(AccountUpdateOptions.IsDeleted))
            {
                accounts.Remove(stored);
                return c.Response;
            }
            if (!request.Options.HasFlag(AccountUpdateOptions.PasswordChanged))
            {
                request.Account.PasswordHash = stored.PasswordHash;
                request.Account.EncryptedMobilePassword = stored.EncryptedMobilePassword;
            }
            accounts[accounts.IndexOf(stored)] = request.Account;
            return c.Response;
        }

        private List<AccountExtendedInfo> extendedAccounts()
        {
            return records<Account>().Select(a => new AccountExtendedInfo(a, records<AccountOperationInfo>().Where(o => o.Target == a.Guid))).ToList();
        }

        /// <summary>
        /// After a change to the accounts each signed-in console gets the new list: the accounts
        /// page reloads on it.
        /// </summary>
        private ResponseBase accountsChanged(ResponseBase response)
        {
            if (response.Success)
            {
                push(CommandEnum.EVENT_ACCOUNTS_CHANGED, new AccountsChangedEventArgs(extendedAccounts()).Serialize);
            }
            return response;
        }

        private void push(CommandEnum e, Action<BinaryWriter> write)
        {
            foreach (var connection in connections().Where(x => m_users.ContainsKey(x.SessionId)))
            {
                try { connection.Push(e, write); } catch (Exception) { /* That console has gone. */ }
            }
        }

        /// <summary>
        /// The answer to a save, after which the change goes to every signed-in console (the
        /// arguments are read in order: the event's after the save).
        /// </summary>
        private ResponseBase pushed(ResponseBase response, CommandEnum e, Action<BinaryWriter> write)
        {
            push(e, write);
            return response;
        }

        private ResponseBase importAliases(Call c)
        {
            var request = (ImportAliasesRequest)c.Request;
            var response = (ImportAliasesResponse)c.Response;
            response.AddedOrUpdatedRadiosCount = import(request.Radios, request.OverwriteRadios, (id, name) => new RadioAlias(id, name, null));
            response.AddedOrUpdatedGroupsCount = import(request.Groups, request.OverwriteGroups, (id, name) => new GroupAlias(id, name));
            return response;
        }

        private int import<T>(Dictionary<int, string> aliases, bool overwrite, Func<int, string, T> create) where T : Alias
        {
            var items = m_records[typeof(T)];
            var count = 0;
            foreach (var alias in aliases ?? new Dictionary<int, string>())
            {
                var index = items.Cast<T>().ToList().FindIndex(x => x.Id == alias.Key);
                if (index < 0 || overwrite)
                {
                    if (index < 0) items.Add(create(alias.Key, alias.Value)); else items[index] = create(alias.Key, alias.Value);
                    count++;
                }
            }
            return count;
        }

        private ResponseBase healthAliases(Call c)
        {
            var response = (LoadHealthAliasesResponse)load(c);
            response.HasRadioIdIntersection = response.Radios?.Keys.Any(id => records<RadioAlias>().Any(a => a.Id == id)) == true;
            response.HasGroupIdIntersection = response.Groups?.Keys.Any(id => records<GroupAlias>().Any(a => a.Id == id)) == true;
            return response;
        }

        /// <summary>
        /// Sends the test mail through the SMTP server of the request's settings; its error is the
        /// answer's.
        /// </summary>
        private ResponseBase testMessage(Call c)
        {
            var request = (SendTestMessageRequest)c.Request;
            var config = request.ConfigEmail ?? new ConfigEmail();
            try
            {
                using (var smtp = new SmtpClient())
                {
                    smtp.Connect(config.SmtpServer, config.SmtpPort, config.SmtpEcrypt == SmtpEncrypt.TLS ? SecureSocketOptions.SslOnConnect
                        : config.SmtpEcrypt == SmtpEncrypt.STARTTLS ? SecureSocketOptions.StartTls : SecureSocketOptions.None);
                    if (!string.IsNullOrEmpty(config.SmtpLogin)) smtp.Authenticate(config.SmtpLogin, config.SmtpPassword);
                    smtp.Send(new MimeMessage(new[] { MailboxAddress.Parse(config.Sender) }, new[] { MailboxAddress.Parse(request.Email) }, "Test message",
                        new TextPart("plain") { Text = "Test message from the monitoring server" }));
                    smtp.Disconnect(true);
                }
            }
            catch (Exception ex)
            {
                ((SendTestMessageResponse)c.Response).ErrorMessage = ex.Message;
                return fail(c, ex.Message);
            }
            return c.Response;
        }

        /// <summary>
        /// A test notification is a console notification, kept for the notification report and
        /// pushed to each signed-in user of the preset.
        /// </summary>
        private ResponseBase testNotification(Call c)
        {
            var request = (SendTestNotificationRequest)c.Request;
            var logins = m_users.Values.Select(u => u.Login).Where(l => request.Preset.AllUsers || request.Preset.Accounts?.Any(a => a.Login == l) == true).Distinct();
            var notification = new Notification { Guid = Guid.NewGuid(), PresetId = request.Preset.Guid, Preset = request.Preset, Caption = request.Caption,
                TextMessage = request.MessageText, CreationDateTime = DateTimeEx.Now };
            foreach (var login in logins)
            {
                var record = new NotificationRecord { Id = records<Notification>().SelectMany(n => n.Records).Count() + notification.Records.Count + 1,
                    NotificationGuid = notification.Guid, UserLogin = login, NotificationChanel = NotificationChanel.Console, Text = request.MessageText };
                notification.Records.Add(record);
                foreach (var connection in connections().Where(x => m_users.TryGetValue(x.SessionId, out var user) && user.Login == login))
                {
                    connection.Push(CommandEnum.EVENT_CONSOLE_NOTIFICATION_ADDED, new ConsoleNotificationAddedEventArgs(record).Serialize);
                }
            }
            m_records[typeof(Notification)].Add(notification);
            return c.Response;
        }

        private Connection[] connections()
        {
            lock (m_connections)
            {
                return m_connections.ToArray();
            }
        }

        private ResponseBase editNotification(Call c)
        {
            var record = ((NotificationRecordEditRequest)c.Request).NotificationRecord;
            var records = records<Notification>().Select(n => n.Records).FirstOrDefault(r => r.Any(x => x.Id == record.Id));
            if (records == null)
            {
                return fail(c, "There is no notification record " + record.Id);
            }
            records[records.IndexOf(records.First(x => x.Id == record.Id))] = record;
            return c.Response;
        }

        private ResponseBase incident(Call c)
        {
            var guid = ((IncidentIMRequest)c.Request).Guid;
            var record = records<IncidentRecord>().FirstOrDefault(x => x.Guid == guid);
            if (record == null)
            {
                return fail(c, "There is no incident " + guid);
            }
            ((IncidentIMResponse)c.Response).Source = record;
            return c.Response;
        }

        /// <summary>
        /// An incident carries the stored SLA record of its priority and its reaction and close
        /// times (spans from its creation, which the console adds to it for the deadlines).
        /// </summary>
        private void setSla(IncidentRecord incident)
        {
            incident.Sla = records<SlaRecord>().FirstOrDefault(x => x.Priority == incident.Priority);
            incident.SlaReactionTimeSpan = incident.Sla?.ReactionTime ?? TimeSpan.Zero;
            incident.SlaCloseTimeSpan = incident.Sla?.CloseTime ?? TimeSpan.Zero;
        }

        /// <summary>
        /// An edit replaces the incident, adds the change and its comment to the stored history,
        /// stamps its edit (and close) time, sets a new priority's SLA and goes to every signed-in
        /// console.
        /// </summary>
        private ResponseBase editIncident(Call c)
        {
            var request = (IncidentEditRequest)c.Request;
            var incidents = m_records[typeof(IncidentRecord)];
            var old = records<IncidentRecord>().FirstOrDefault(x => x.Guid == request.Incident.Guid);
            if (old == null)
            {
                return fail(c, "There is no incident " + request.Incident.Guid);
            }
            var incident = request.Incident;
            var now = DateTimeEx.Now;
            incident.EditDateTime = now;
            incident.CloseDateTime = incident.Status == IncidentStatus.Closed ? old.CloseDateTime ?? now : null;
            incident.History = old.History.Append(new IncidentChangeLogRecord(old, incident, request.Comment, request.UserLogin)
            {
                Id = records<IncidentRecord>().SelectMany(x => x.History).Select(x => x.Id).DefaultIfEmpty().Max() + 1,
                CreationDateTime = now,
            }).ToList();
            if (incident.Priority != old.Priority) setSla(incident);
            incidents[incidents.IndexOf(old)] = incident;
            push(CommandEnum.EVENT_INCIDENT_CHANGED, new IncidentChangedEventArgs(incident).Serialize);
            return c.Response;
        }

        private ResponseBase archive(Call c)
        {
            var guids = ((IncidentArchiveRequest)c.Request).Guids ?? new List<Guid>();
            foreach (var record in records<IncidentRecord>().Where(x => guids.Contains(x.Guid)).ToList())
            {
                m_records[typeof(IncidentRecord)].Remove(record);
            }
            return c.Response;
        }

        private ResponseBase maintenance(Call c)
        {
            var request = (MaintenanceModeChangedRequest)c.Request;
            var node = findNode(m_data.DeviceTree, request.Key);
            if (node == null)
            {
                return fail(c, "No object " + request.Key + " in the device tree");
            }
            // The maintenance presets count forward from now, which TimePresetsParams (ranges up to now) does not do.
            var now = DateTimeEx.Now;
            var end = request.TimePreset switch
            {
                RelativeTimePreset.AfterCurrentTime05Minutes => now + TimeSpan.FromMinutes(5),
                RelativeTimePreset.AfterCurrentTime01Hour => now + TimeSpan.FromHours(1),
                RelativeTimePreset.AfterCurrentTime01Day => now.AddDays(1),
                RelativeTimePreset.AfterCurrentTime01Week => now.AddDays(7),
                RelativeTimePreset.AfterCurrentTime01Month => now.AddMonths(1),
                RelativeTimePreset.AfterCurrentTime01Year => now.AddYears(1),
                _ => now,
            };
            foreach (var state in (request.IncludeChildren ? ServerData.Nodes(node) : new[] { node }).Select(n => (n.Data as IDataWithState)?.State).Where(s => s != null))
            {
                state.MaintenanceModeEndTime = request.Value ? end : null;
            }
            return c.Response;
        }

        private ResponseBase locate(Call c)
        {
            var request = (UpdateElementLocationRequest)c.Request;
            ((UpdateElementLocationResponse)c.Response).Address = "";
            var place = records<Place>().OrderBy(p => Math.Pow(p.Latitude - (request.Latitude ?? 0), 2) + Math.Pow(p.Longitude - (request.Longitude ?? 0), 2)).FirstOrDefault();
            if (place == null || request.Latitude == null || request.Longitude == null)
            {
                return fail(c, "No address is known for this location");
            }
            ((UpdateElementLocationResponse)c.Response).Address = place.Address;
            return c.Response;
        }

        /// <summary>
        /// An RDAC command to the repeater of the system, site and peer it names: a write sets the
        /// repeater's state, power and channel in the device tree, which the client reloads; a
        /// reload and a reset (the stand-in reboots nothing) change nothing.
        /// </summary>
        private ResponseBase rdac(Call c)
        {
            var args = ((RequestRdacCommand)c.Request).Args;
            var repeater = ServerData.Nodes(m_data.DeviceTree).Where(n => (n.Data as SystemGeneric)?.Info.Id == args.Guid).SelectMany(ServerData.Nodes)
                .Select(n => n.Data).OfType<MototrboRepeater>().FirstOrDefault(r => r.SiteId == args.SiteId && r.PeerId == args.PeerId);
            var control = repeater?.ControlInfo;
            if (control == null)
            {
                return fail(c, $"No repeater {args.SiteId}.{args.PeerId} with control info in system {args.Guid}");
            }
            if (args.CommandType == RdacCommandType.Write)
            {
                if (!control.ChannelsList.Any(x => x.ChannelNo == args.Channel))
                {
                    return fail(c, "The repeater has no channel " + args.Channel);
                }
                control.ChannelNo = args.Channel;
                control.PWRLevel = args.PWRLevel;
                control.State = args.State;
            }
            return c.Response;
        }

        /// <summary>
        /// The stand-in reaches no device itself: a tested device is reachable when the device
        /// tree has it connected.
        /// </summary>
        private ResponseBase testConnection(Call c)
        {
            var config = ((TestConnectionRequest)c.Request).Config;
            var state = config == null ? null : (findNode(m_data.DeviceTree, config.Id)?.Data as IDataWithState)?.State;
            ((TestConnectionResponse)c.Response).IsSuccess = state?.ClientStatus == ConnectionStatus.Connected;
            return state?.ClientStatus == ConnectionStatus.Connected ? c.Response : fail(c, "The device does not answer");
        }

        /// <summary>
        /// The (site, peer) pairs of the repeaters under the device tree's system that the
        /// configuration names.
        /// </summary>
        private ResponseBase peers(Call c)
        {
            var guid = ((LoadPeersSysGenericRequest)c.Request).Cfg?.Guid;
            var system = ServerData.Nodes(m_data.DeviceTree).FirstOrDefault(n => (n.Data as SystemGeneric)?.Info.Id == guid);
            if (system == null)
            {
                return fail(c, "No system " + guid + " in the device tree");
            }
            ((LoadPeersSysGenericResponse)c.Response).Peers = ServerData.Nodes(system).Select(n => n.Data).OfType<MototrboRepeater>().Select(r => ((uint)r.SiteId, (uint)r.PeerId)).ToList();
            return c.Response;
        }

        private string configLockedBy(Call c)
        {
            return m_configLock != null && m_configLock.Value.SessionId != c.Connection.SessionId ? m_configLock.Value.Holder.Login : null;
        }

        private ResponseBase lockConfig(Call c)
        {
            if (configLockedBy(c) == null)
            {
                var user = m_users[c.Connection.SessionId];
                m_configLock = (c.Connection.SessionId, new LockConfigResponse { Login = user.Login, Hostname = user.HostName, Port = user.Port,
                    Device = user.Device, LockDate = DateTimeEx.Now });
            }
            var holder = m_configLock.Value.Holder;
            return new LockConfigResponse { IsSuccess = configLockedBy(c) == null, Login = holder.Login, Hostname = holder.Hostname, Port = holder.Port,
                Device = holder.Device, LockDate = holder.LockDate };
        }

        /// <summary>
        /// Cfg is the edited configuration, CfgActual the applied one: a save or discard changes
        /// Cfg, an apply makes it the applied one. Both refuse while another session holds the lock.
        /// </summary>
        private ResponseBase configuration(Call c)
        {
            var request = (ServerConfigurationRequest)c.Request;
            if ((request.IsSet || request.IsDiscard) && configLockedBy(c) is string holder)
            {
                return fail(c, "The configuration is locked by " + holder);
            }
            if (request.IsDiscard)
            {
                config.Cfg = config.CfgActual;
            }
            else if (request.IsSet)
            {
                config.Cfg = request.Cfg;
            }
            return new ServerConfigurationResponse { IsGet = request.IsGet, Cfg = config.Cfg, CfgActual = config.CfgActual };
        }

        private ResponseBase applyConfig(Call c)
        {
            if (configLockedBy(c) is string holder)
            {
                return fail(c, "The configuration is locked by " + holder);
            }
            config.CfgActual = config.Cfg;
            return c.Response;
        }

        /// <summary>
        /// Acknowledges with the object's first item of the data file, and pushes each of its
        /// other items as the subscription's event.
        /// </summary>
        private ResponseBase subscribe(Call c, WatchKey system, bool unsubscribe, CommandEnum e)
        {
            var items = (stored(c.Response.GetType()) as IList ?? new object[0]).Cast<ResponseBase>()
                .Where(x => Equals(Member.Of(x.GetType()).First(m => m.Name == "System").Get(x), system)).ToList();
            foreach (var item in items.Skip(1).Where(x => !unsubscribe))
            {
                c.Connection.Push(e, item.Serialize);
            }
            Member.Of(c.Response.GetType()).First(m => m.Name == "System").Set(c.Response, system);
            return items.FirstOrDefault() ?? c.Response;
        }

        /// <summary>
        /// Opens the audio port for the session and sends the data file's frames of the requested
        /// objects to the client's port, as RTP (payload type 120, AMBE) every 20 ms.
        /// </summary>
        private ResponseBase registerAudio(Call c)
        {
            var request = (RegisterSlotAudioClientRequest)c.Request;
            var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            var session = ++m_lastAudioSession;
            m_audio[session] = udp;
            var client = new IPEndPoint(c.Connection.RemoteAddress, request.LocalEP.Port);
            var frames = records<SlotAudio>().Where(a => request.Keys?.Contains(a.Wid) == true).SelectMany(a => a.Frames).ToList();
            new Thread(() =>
            {
                for (var i = 0; i < frames.Count; i++)
                {
                    // One frame each 20 ms, the first after the client has its answer and its decoder
                    Thread.Sleep(20);
                    var packet = new byte[] { 0x80, 120, (byte)(i >> 8), (byte)i, (byte)(i * 160 >> 24), (byte)(i * 160 >> 16), (byte)(i * 160 >> 8), (byte)(i * 160), 0, 0, 0, (byte)session }
                        .Concat(frames[i]).ToArray();
                    try { udp.Send(packet, packet.Length, client); } catch (ObjectDisposedException) { return; }
                }
            }) { IsBackground = true }.Start();
            return new RegisterSlotAudioClientResponse { SessionID = session, RemotePort = (ushort)((IPEndPoint)udp.Client.LocalEndPoint).Port };
        }

        private ResponseBase unregisterAudio(Call c)
        {
            var session = ((UnregisterSlotAudioClientRequest)c.Request).SessionID;
            if (!m_audio.TryGetValue(session, out var udp))
            {
                return fail(c, "No audio session " + session);
            }
            udp.Close();
            m_audio.Remove(session);
            return c.Response;
        }

        #endregion

        /// <summary>
        /// The data members of a GALVETIX.Watch.Objects class (public fields, properties with a getter), read and set
        /// by reflection.
        /// </summary>
        private sealed class Member
        {
            public string Name;
            public Type Type;
            public bool CanSet;
            public Func<object, object> Get;
            public Action<object, object> Set;

            public static IEnumerable<Member> Of(Type type)
            {
                const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
                var properties = type.GetProperties(flags).Where(p => p.GetMethod != null && p.GetIndexParameters().Length == 0 && !isBase(p.DeclaringType) && p.Name != "Command")
                    .Select(p => new Member { Name = p.Name, Type = p.PropertyType, CanSet = p.SetMethod != null, Get = x => get(() => p.GetValue(x)), Set = p.SetValue });
                var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !isBase(f.DeclaringType))
                    .Select(f => new Member { Name = f.Name, Type = f.FieldType, CanSet = !f.IsInitOnly, Get = f.GetValue, Set = f.SetValue });
                return properties.Concat(fields);
            }

            private static bool isBase(Type type) => type == typeof(RequestBase) || type == typeof(ResponseBase) || type == typeof(object);

            private static object get(Func<object> read)
            {
                try { return read(); } catch (Exception) { return null; }
            }

            public static Type ElementType(Type type)
            {
                return type == typeof(string) ? null : type.GetInterfaces().Append(type)
                    .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))?.GetGenericArguments()[0];
            }

            public static object Collection(Type type, IEnumerable<object> items)
            {
                var list = (IList)Activator.CreateInstance(type.IsInterface ? typeof(List<>).MakeGenericType(ElementType(type)) : type);
                foreach (var item in items)
                {
                    list.Add(item);
                }
                return list;
            }

            public static object Key(object item)
            {
                return (Of(item.GetType()).FirstOrDefault(m => m.Name == "Guid") ?? Of(item.GetType()).FirstOrDefault(m => m.Name == "Id"))?.Get(item);
            }
        }
    }
}
