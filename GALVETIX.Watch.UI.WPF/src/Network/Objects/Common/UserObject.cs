/*
 * Represents a connected user in the monitoring tree, named from the login and the device name.
 * After load it listens for the routed connect and disconnect messages of DeviceServerWatch. On
 * connect it compares the watch's local port with the user's port to mark the entry as this
 * application's own connection, then rebuilds the name. On disconnect it removes its data from the
 * network, and Dispose removes both handlers before the base cleanup.
 */
using System;
using GALVETIX.Watch.Objects.Properties;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Common {
    public class UserObject : MonitoringObject {
        #region Fields

        private readonly UserDto m_userInfo;
        /// <summary>
        /// True when the server connection's local port equals Info.Port; it is set only in
        /// OnServerConnected.
        /// </summary>
        private Boolean m_thisConnection;
        #endregion

        #region Properties

        public UserDto Info { get { return m_userInfo; } }

        public Boolean ThisConnection {
            get { return m_thisConnection; }
            set {
                // Name is notified only when the flag actually changes, but the name string itself
                // is rebuilt in OnDataChanging.
                if(SetField(ref m_thisConnection, value)) {
                   OnPropertyChanged(nameof(Name));
                }
            }
        }


        #endregion

        #region C-tor

        public UserObject(UserDto info,  MonitoringNetwork mn) : base(info, new StateInfo(info.Login), mn) {
            m_userInfo = info;
         }
        #endregion
        protected override void OnLoad(object sender, System.EventArgs e) {
            AddHandler(DeviceServerWatch.ConnectedEvent, new RoutedMessageHandler(OnServerConnected));
            AddHandler(DeviceServerWatch.DisconnectedEvent, new RoutedMessageHandler(OnServerDisconnected));
        }

        public override void OnDataChanging(IData newData)
        {
            // Данные пришли из-вне, одним из способов это может быть:
            // 1) Команда от сервера

            base.OnDataChanging(newData);

            if(!(newData is UserDto dto)) return;

            // For login "op1" on device "Desk" this gives "op1 (Desk)"; Device must not be null
            // here.
            var nm = dto.Login + " (" + dto.Device.Name + ")";

            // With ThisConnection set, "op1 (Desk)" becomes "op1 (Desk) (" + txtYou + ")".
            if(ThisConnection) {
                // Обозначим себя
                nm += " (" + GALVETIX.Watch.Objects.Properties.Resources.txtYou + ")";
            }

            Name = nm;

        }

        public override void Accept(System.Func<IMonObjectVisitor> factory) => factory().Visit(this);

        public override void Dispose() {
            RemoveHandler(DeviceServerWatch.ConnectedEvent, new RoutedMessageHandler(OnServerConnected));
            RemoveHandler(DeviceServerWatch.DisconnectedEvent, new RoutedMessageHandler(OnServerDisconnected));
            base.Dispose();
        }

        #region Event handlers
        private void OnServerConnected(Object sender, RoutedMessageArgs e) {
            var w = (DeviceServerWatch)sender;
            // проверяем, что локальный порт совпадает с нашим, должны получить признак "thisconnection"
            ThisConnection = w.Client.LocalEndPoint.Port == Info.Port;
            // This reruns the name logic with the constructor-time Info, so the new ThisConnection
            // value shows in Name; the flag must be set first.
            OnDataChanging(Info);
        }

        private void OnServerDisconnected(Object sender, RoutedMessageArgs e) {
            // When the server connection drops, the user entry leaves the network.
            Network.Remove(Data);
        }

        #endregion
    }

}
