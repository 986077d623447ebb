/*
 * Declares the HTTP GET routes of a WCF web service: statistics, alarms, Swift agent pins, object,
 * key and alarm info, devices, a Swift channel and config, plus index and help pages. Most data
 * routes come in pairs: one returns a string, and its F-suffixed twin returns a raw Message, whose
 * body and content type the implementation builds itself. The remaining routes take their
 * arguments from query strings to send push texts or to start and stop Emul by mode.
 */
using System;
using System.Threading.Tasks;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Auth;

namespace GALVETIX.Watch.Objects.Rest
{
    /// <summary>
    /// SessionMode.NotAllowed keeps no session across calls, so each request must carry everything
    /// it needs, such as the q key.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.NotAllowed)]
    public interface IDeviceMapService
    {
        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "/")]
        Message GetIndex();

        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "/Help")]
        Message GetHelp();

        /// <summary>
        /// A string result goes through the default web format, which is XML, so the text arrives
        /// wrapped in an element; GetStatF returns a Message that is built by hand instead.
        /// </summary>
        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "Stat")]
        string GetStat();

        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "StatF")]
        Message GetStatF();

        /// <summary>
        /// The q query value binds to key by name; if q is absent, key arrives as null.
        /// </summary>
        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "Alarms/?q={key}")]
        string GetAlarms(string key);

        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "AlarmsF/?q={key}")]
        Message GetAlarmsF(string key);

        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "SwiftAgentPins/?q={key}")]
        string GetSwiftAgentPins(string key);

        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "SwiftAgentPinsF/?q={key}")]
        Message GetSwiftAgentPinsF(string key);

        [WebInvoke(Method = "GET", UriTemplate = "SendPushSip/?sip={id}&text={t}&severity={s}&confirm={c}")]
        Task<string> SendPushSip(string id, string t, SeverityType s, bool c);

        [WebInvoke(Method = "GET", UriTemplate = "SendPushMobile/?text={text}&severity={s}&provider={p}&token={t}&version={v}&confirm={c}")]
        Task<string> SendPushMobile(string text, SeverityType s, PushProviderType p, string t, uint v, bool c);

        [WebInvoke(Method = "GET", UriTemplate = "StartEmul/?mode={mode}")]
        void StartEmul(string mode);

        [WebInvoke(Method = "GET", UriTemplate = "StopEmul/?mode={mode}")]
        void StopEmul(string mode);

        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "ObjectsInfo")]
        string GetObjectsInfo();

        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "ObjectsInfoF")]
        Message GetObjectsInfoF();

        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "KeysInfo")]
        string GetKeysInfo();

        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "KeysInfoF")]
        Message GetKeysInfoF();

        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "AlarmsInfo")]
        string GetAlarmsInfo();

        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "AlarmsInfoF")]
        Message GetAlarmsInfoF();

        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "Devices")]
        string GetDevices();

        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "DevicesF")]
        Message GetDevicesF();

        /// <summary>
        /// The guid query value is converted to a Guid before the call, and text that doesn't parse
        /// fails the request without reaching the method.
        /// </summary>
        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "GetSwiftChannel/?guid={id}")]
        string GetSwiftChannel(Guid id);

        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "GetSwiftChannelF/?guid={id}")]
        Message GetSwiftChannelF(Guid id);

        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "Config")]
        string GetConfig();

        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "ConfigF")]
        Message GetConfigF();
    }
}
