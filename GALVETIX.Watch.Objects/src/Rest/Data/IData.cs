/*
 * Declares the type codes and contracts for REST data objects. DataType names its Key kinds below
 * 256 and the other kinds from 256 up, with 12 unused. CapMaxElementType splits CapMax elements
 * into four kinds. IData exposes a type, icon and WatchKey, and has Accept for visitors, Update
 * from another IData, and Dump, which returns a string. IDataWithState adds state, view states and
 * a hook to recompute derived properties.
 */
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;
using System;
using System.Collections.Generic;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    [Flags]
    public enum DataType
    {
        Unset = 0,
        KeyComposite = 1,
        KeyEmpty = 2,
        KeySystem = 3,
        KeyUser = 4,
        KeyFolder = 5,
        KeyPeer = 6,
        KeyRoot = 7,
        KeyServer = 8,
        KeySite = 9,
        KeyCapMaxElement = 10, //CapMax element identification
        KeySlot = 11,
        KeyRoipGatewaySwift = 13,
        KeyGuid = 14,
        CapMax = 256,
        CapMaxElement = 257,
        CapMaxRfSite = 258,
        Folder = 259,
        Peer = 261,
        Repeater = 262,
        RepeaterSlot = 263,
        RoipGatewaySwift = 264,
        Root = 265,
        ServerWatch = 266,
        SiteLE = 267,
        SystemGeneric = 268,
        User = 269,
        XrcRepeater = 270,
        XrcVirtual = 271,
        Xrt = 272,
        RepeaterVirtual = 273,
        EnterprisePM = 274,
        WatchPM = 275,
    };

    public enum CapMaxElementType
    {
        Unset = 0,
        CapMaxTc = 1,
        CapMaxDgw = 2,
        CapMaxVgw = 3,
        CapMaxRf = 4,
    }

    public partial interface IData
    {
        DataType Type { get; }
        /// <summary>
        /// Takes a function that returns a visitor, not a visitor, so a visitor is built only when
        /// the implementation calls f.
        /// </summary>
        void Accept(Func<IDataVisitor> f);
        void Update(IData data);
        string Dump();

        IconType IconType { get; set; }

        WatchKey Wid { get; set; }
    }

    public interface IDataWithState : IData
    {
        StateInfo State { get; set; }
        List<ViewState> ViewStates { get; set; }

        /// <summary>
        /// Derived values can go stale after State or ViewStates change until this is called.
        /// </summary>
        void UpdateComputedProperties();
    }
}
