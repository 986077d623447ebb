/*
 * Supplies reusable type-test predicates for filtering trees of monitoring objects and data items.
 * Each getter builds a new delegate on every read. The node predicates read n.Data and pass it to
 * the matching item predicate, so the node itself must not be null. A null Data fails every type
 * test. The checkbox predicate is the only negative test: it rejects folders and users and accepts
 * everything else.
 */
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Common;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;
using GALVETIX.Watch.UI.WPF.Network.Objects.Site;
using System;

namespace GALVETIX.Watch.UI.WPF.Network
{
    public static class Predicates
    {
        public static Predicate<IMonitoringObject> IsObjUser
        {
            get
            {
                return x => x is UserObject;
            }
        }
        public static Predicate<INode<IMonitoringObject>> IsObjNodeUser
        {
            get
            {
                // Goes through IsObjUser, so changing that test also changes this node test.
                return n => IsObjUser(n.Data);
            }
        }
        public static Predicate<IData> IsDataUser
        {
            get
            {
                return x => x is UserDto;
            }
        }
        public static Predicate<INode<IData>> IsDataNodeUser
        {
            get
            {
                return n => IsDataUser(n.Data);
            }
        }
        public static Predicate<IData> IsRepeaterSlot
        {
            get
            {
                return x => x is RepeaterSlot;
            }
        }
        public static Predicate<INode<IData>> IsDataNodeRepeaterSlot
        {
            get
            {
                return n => IsRepeaterSlot(n.Data);
            }
        }
        public static Predicate<IMonitoringObject> IsObjRssiHolder
        {
            get
            {
                // Four device and site types count as RSSI holders; a null object matches none of
                // them and yields false.
                return x => x is DeviceRepeater ||
                            x is DeviceMototrboPeer ||
                            x is DeviceRoIPGatewaySwiftAgent ||
                            x is SiteLEObject;
            }
        }
        public static Predicate<INode<IMonitoringObject>> IsDataNodeRssiHolder
        {
            get
            {
                return n => IsObjRssiHolder(n.Data);
            }
        }
        public static Predicate<INode<IMonitoringObject>> IsCheckboxEnabled
        {
            get
            {
                return n =>
                {
                    if (n.Data is FolderObject || n.Data is UserObject)
                    {
                        return false;
                    }
                    // Any other type, including a null Data, gets an enabled checkbox.
                    return true;
                };
            }
        }
        public static Predicate<IMonitoringObject> IsPeer
        {
            get
            {
                // Matches a subset of the IsObjRssiHolder types: the RoIP gateway agent and the LE
                // site hold RSSI but are not peers.
                return obj => obj is DeviceMototrboPeer || obj is DeviceRepeater;
            }
        }
    }
}
