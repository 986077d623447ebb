/*
 * Converts DataType values to and from lowercase text names, and builds an empty IData record for
 * the kinds that have one. Parse trims and lowercases its input, then matches it against 33 names.
 * ToString maps the same 33 members back to those names, so a name written by ToString is read
 * back by Parse as the same member. Create takes a kind, such as one returned by Parse, and
 * returns a fresh record object, so a name like "folder" leads to a new Folder instance. The
 * methods are static and share no state, and each failure is an exception rather than a fallback
 * value.
 */
using System;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Rest.Data;

namespace GALVETIX.Watch.Objects.Rest.Converters
{
    /// <summary>
    /// Maps each DataType to its lowercase text name and back, and builds an empty record for each
    /// kind that has one.
    /// </summary>
    public static class DataTypeParser
    {
        /// <summary>
        /// Matching ignores case and surrounding whitespace, so " Repeater " gives
        /// DataType.Repeater. A null value throws NullReferenceException from Trim before any case
        /// is tried.
        /// </summary>
        public static DataType Parse(string value)
        {
            // Trim runs before ToLowerInvariant, and the invariant culture keeps matching
            // independent of the current culture's casing rules. For example, "KEYSITE" lowercases
            // to "keysite" even under a Turkish culture, where ordinary lowercasing would give a
            // dotless i. Every case label below is already lowercase, which is what lets
            // mixed-case input match.
            switch (value.Trim().ToLowerInvariant())
            {
                // The Key* names are separate from the record names that follow. "keyuser" gives
                // DataType.KeyUser while "user" gives DataType.User, and only the latter has a
                // record in Create.
                case "keyempty":
                    return DataType.KeyEmpty;
                case "keycomposite":
                    return DataType.KeyComposite;
                case "keyfolder":
                    return DataType.KeyFolder;
                case "keyuser":
                    return DataType.KeyUser;
                case "keyroot":
                    return DataType.KeyRoot;
                case "keyserver":
                    return DataType.KeyServer;
                case "keysystem":
                    return DataType.KeySystem;
                case "keypeer":
                    return DataType.KeyPeer;
                case "keysite":
                    return DataType.KeySite;
                case "keyslot":
                    return DataType.KeySlot;
                case "keycapmaxelement":
                    return DataType.KeyCapMaxElement;
                case "keyroipgatewayswift":
                    return DataType.KeyRoipGatewaySwift;
                case "keyguid":
                    return DataType.KeyGuid;
                // "unset" parses to a real member rather than failing, but Create has no case for
                // Unset, so Create(Parse("unset")) throws InvalidOperationException.
                case "unset":
                    return DataType.Unset;
                case "peer":
                    return DataType.Peer;
                case "repeater":
                    return DataType.Repeater;
                case "serverwatch":
                    return DataType.ServerWatch;
                // The enum member keeps its capitals, SiteLE, but the text name is all lowercase,
                // matching what ToString returns.
                case "sitele":
                    return DataType.SiteLE;
                case "systemgeneric":
                    return DataType.SystemGeneric;
                case "user":
                    return DataType.User;
                case "folder":
                    return DataType.Folder;
                case "roipgatewayswift":
                    return DataType.RoipGatewaySwift;
                case "root":
                    return DataType.Root;
                case "repeaterslot":
                    return DataType.RepeaterSlot;
                case "capmax":
                    return DataType.CapMax;
                case "capmaxrfsite":
                    return DataType.CapMaxRfSite;
                case "capmaxelement":
                    return DataType.CapMaxElement;
                case "repeatervirtual":
                    return DataType.RepeaterVirtual;
                case "enterprisepm":
                    return DataType.EnterprisePM;
                case "watchpm":
                    return DataType.WatchPM;
                case "xrcrepeater":
                    return DataType.XrcRepeater;
                case "xrcvirtual":
                    return DataType.XrcVirtual;
                case "xrt":
                    return DataType.Xrt;
                // Any name not listed here throws ArgumentException with no message.
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Every name returned here must also appear in Parse so that Parse(ToString(x)) gives back
        /// x. A new DataType member needs a case in both switches.
        /// </summary>
        public static string ToString(DataType value)
        {
            // The enum is matched by value, so the order of these cases does not matter. Each
            // returned string is the lowercase form of the member name; for example,
            // DataType.CapMaxRfSite gives "capmaxrfsite".
            switch (value)
            {
                case DataType.KeyEmpty:
                    return "keyempty";
                case DataType.KeyComposite:
                    return "keycomposite";
                case DataType.KeyFolder:
                    return "keyfolder";
                case DataType.KeyUser:
                    return "keyuser";
                case DataType.KeyRoot:
                    return "keyroot";
                case DataType.KeyServer:
                    return "keyserver";
                case DataType.KeySystem:
                    return "keysystem";
                case DataType.KeyPeer:
                    return "keypeer";
                case DataType.KeySite:
                    return "keysite";
                case DataType.KeySlot:
                    return "keyslot";
                case DataType.KeyCapMaxElement:
                    return "keycapmaxelement";
                // RepeaterVirtual sits among the Key* cases here but is a record kind with a case
                // in Create. Its position has no effect, because switch cases on constants are
                // matched independently of order.
                case DataType.RepeaterVirtual:
                    return "repeatervirtual";
                case DataType.KeyRoipGatewaySwift:
                    return "keyroipgatewayswift";
                case DataType.KeyGuid:
                    return "keyguid";
                case DataType.Unset:
                    return "unset";
                case DataType.Repeater:
                    return "repeater";
                case DataType.Peer:
                    return "peer";
                case DataType.ServerWatch:
                    return "serverwatch";
                case DataType.SiteLE:
                    return "sitele";
                case DataType.SystemGeneric:
                    return "systemgeneric";
                case DataType.User:
                    return "user";
                case DataType.Folder:
                    return "folder";
                case DataType.RoipGatewaySwift:
                    return "roipgatewayswift";
                case DataType.Root:
                    return "root";
                case DataType.RepeaterSlot:
                    return "repeaterslot";
                case DataType.CapMax:
                    return "capmax";
                case DataType.CapMaxRfSite:
                    return "capmaxrfsite";
                case DataType.CapMaxElement:
                    return "capmaxelement";
                case DataType.EnterprisePM:
                    return "enterprisepm";
                case DataType.WatchPM:
                    return "watchpm";
                case DataType.XrcRepeater:
                    return "xrcrepeater";
                case DataType.XrcVirtual:
                    return "xrcvirtual";
                case DataType.Xrt:
                    return "xrt";
                // A member with no case here, such as a newly added enum value or an integer cast
                // to DataType, throws ArgumentException.
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Only record kinds are built here. The Key* kinds and Unset have no record and fall
        /// through to the default.
        /// </summary>
        public static IData Create(DataType type)
        {
            // Each call constructs a new object, so two calls with the same type return distinct
            // instances that the caller owns. Of the 33 members that Parse and ToString know, 19
            // have a case here; the 13 Key* members and Unset do not.
            switch (type)
            {
                // Several record classes are named differently from their kind: Peer builds
                // MototrboPeer, User builds UserDto, Root builds RootObject and RoipGatewaySwift
                // builds RoIPSwiftAgent. So the name "peer" from Parse leads to a MototrboPeer,
                // not to a class called Peer.
                case DataType.Peer:
                    return new MototrboPeer();
                case DataType.Repeater:
                    return new MototrboRepeater();
                case DataType.ServerWatch:
                    return new ServerWatch();
                case DataType.SiteLE:
                    return new SiteLE();
                case DataType.SystemGeneric:
                    return new SystemGeneric();
                case DataType.User:
                    return new UserDto();
                case DataType.Folder:
                    return new Folder();
                case DataType.Root:
                    return new RootObject();
                case DataType.RepeaterSlot:
                    return new RepeaterSlot();
                case DataType.RoipGatewaySwift:
                    return new RoIPSwiftAgent();
                case DataType.CapMax:
                    return new CapMax();
                case DataType.CapMaxElement:
                    return new CapMaxElement();
                case DataType.CapMaxRfSite:
                    return new CapMaxRfSite();
                case DataType.RepeaterVirtual:
                    return new RepeaterVirtual();
                case DataType.WatchPM:
                    return new WatchPM();
                case DataType.EnterprisePM:
                    return new EnterprisePM();
                // XrcRepeater and XrcVirtual each build their own class. A caller that needs to
                // tell them apart after Create must check the returned type or keep the DataType
                // it passed in.
                case DataType.XrcRepeater:
                    return new XrcRepeater();
                case DataType.XrcVirtual:
                    return new XrcVirtual();
                case DataType.Xrt:
                    return new Xrt();
                // This throws InvalidOperationException rather than the ArgumentException thrown
                // by Parse and ToString, so a caller catching one will not catch the other.
                default:
                    // Both this default and the ones in Parse and ToString throw with no message,
                    // so the exception alone does not say which value failed. A caller that needs
                    // to report the value has to keep it.
                    throw new InvalidOperationException();
            }
        }
    }
}
