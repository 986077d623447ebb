/*
 * Maps UDP destination ports to data protocols using a list of enabled or disabled items, each
 * pairing a protocol with a port. The list starts from the default port table, is replaced through
 * SetItems and XML deserialization (both of which add any missing mandatory protocols), and is
 * filled directly by binary deserialization. Port lookups check the configured items first and
 * then fall back to a fixed port table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using GALVETIX.Common;
using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Config.Base;

namespace GALVETIX.Watch.Objects.Config
{
    /// <summary>
    /// The types of data to be processed as well as the 
    /// port (commonly called dest.port) the data type is looked for on.
    /// </summary>
    public class ConfigDataTypes : ConfigBase
    {
        /// <summary>
        /// Fallback port-to-protocol table, used only when no configured item has the port; a match
        /// here always counts as enabled.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<int, DataTypeProtocol> s_hardcoded
            = new Dictionary<int, DataTypeProtocol>()
            {
                {4061, DataTypeProtocol.Tms},
                {4062, DataTypeProtocol.Tlm},
                {4063, DataTypeProtocol.Gps},
                {4066, DataTypeProtocol.Tms},
                {4067, DataTypeProtocol.Tlm},
                {4068, DataTypeProtocol.Gps}
            };
        /// <summary>
        /// Default port for each protocol, used by Reset and GetDefaultPort. Fs5000LocationService
        /// and G4sRs232Service share port 4004, so a lookup on 4004 returns whichever of them comes
        /// first in the item list.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<DataTypeProtocol, int> s_default
            = new Dictionary<DataTypeProtocol, int>
            {
                {DataTypeProtocol.Ars, 4005},
                {DataTypeProtocol.Gps, 4001},
                {DataTypeProtocol.Tms, 4007},
                {DataTypeProtocol.Tlm, 4008},
                {DataTypeProtocol.Swift, 4104},
                {DataTypeProtocol.IndoorKTerm, 3022},
                {DataTypeProtocol.TallysmanSpriteService, 4010},
                {DataTypeProtocol.Fs5000LocationService, 4004},
                {DataTypeProtocol.G4sRs232Service, 4004}
            };
        public override ConfigType Type => ConfigType.ConfigDataTypes;
        public override Version GetVersion() => new Version(1, 0);
        private readonly List<ConfigDataTypeItem> m_items = new List<ConfigDataTypeItem>();


        public ConfigDataTypes()
        {
            Reset();
        }

        public ConfigDataTypes(XmlElement node)
            => Deserialize(node);

        public ConfigDataTypes(string xml)
            => DeserializeXml(xml);


        public IEnumerable<ConfigDataTypeItem> GetItems()
            => m_items.AsReadOnly();

        public void SetItems(IEnumerable<ConfigDataTypeItem> items)
        {
            // The items are copied before Clear because the caller may pass GetItems(), which
            // wraps this same list and would otherwise be emptied before it is read.
            List<ConfigDataTypeItem> source = items.ToList();
            m_items.Clear();
            m_items.AddRange(source);

            // Mandatory protocols that the caller left out are added back with their default
            // ports, and their protocols are matched by protocol rather than by port.
            foreach (ConfigDataTypeItem mi in GetMandatoryItems())
                if (m_items.All(x => x.Protocol != mi.Protocol))
                    m_items.Add(mi);
        }

        public bool TryGetProtocol(ushort udpPacketDestinationPort, out DataTypeProtocol protocol)
        {
            ushort port = udpPacketDestinationPort;
            // A configured item takes precedence over s_hardcoded even when it is disabled. A
            // disabled item still sets the protocol but returns false.
            ConfigDataTypeItem item = m_items.FirstOrDefault(x => x.Port == port);
            if (item != null)
            {
                protocol = item.Protocol;
                return item.Enabled;
            }
            else if (s_hardcoded.ContainsKey(udpPacketDestinationPort))
            {
                protocol = s_hardcoded[udpPacketDestinationPort];
                return true;
            }

            protocol = DataTypeProtocol.Unset;
            return false;
        }

        public DataTypeProtocol GetProtocol(ushort udpPacketDestinationPort)
        {
            // The return value is ignored, so this also returns the protocol of a disabled item,
            // and Unset for an unknown port.
            TryGetProtocol(udpPacketDestinationPort, out var protocol);
            return protocol;
        }

        public void Reset()
            => SetItems(s_default.Select(x => new ConfigDataTypeItem(true, x.Key, x.Value)));

        /// <summary>
        /// Throws KeyNotFoundException for a protocol without an entry in s_default.
        /// </summary>
        public static int GetDefaultPort(DataTypeProtocol protocol)
            => s_default[protocol];

        private static IEnumerable<ConfigDataTypeItem> GetMandatoryItems()
        {
            // Yields each enum value that carries the Hardcoded flag but not the Unset flag,
            // excluding the bare Unset and Hardcoded values. Each such protocol needs an s_default
            // entry, or GetDefaultPort throws.
            foreach (DataTypeProtocol  dtk in Enum.GetValues(typeof(DataTypeProtocol)))
                if (dtk != DataTypeProtocol.Unset && dtk != DataTypeProtocol.Hardcoded
                    && !dtk.HasFlag(DataTypeProtocol.Unset) && dtk.HasFlag(DataTypeProtocol.Hardcoded))
                    yield return new ConfigDataTypeItem(true, dtk, GetDefaultPort(dtk));
        }

        public override void OnSerialize(XmlNode node)
            => Xml_Helper.AddListOfObjects(node, "DataTypes", m_items);

        public override void OnDeserialize(XmlNode node, Version version)
            => SetItems(Xml_Helper.GetValuesObjectList<ConfigDataTypeItem>(node, "DataTypes"));

        protected override void OnSerialize(BinaryWriter writer)
            => writer.ExWrite(m_items.Cast<ISerializableObject>().ToList());

        /// <summary>
        /// Unlike XML deserialization, this path skips SetItems, so mandatory items are not added,
        /// and only entries that are ConfigDataTypeItem are kept.
        /// </summary>
        protected override void OnDeserialize(BinaryReader reader)
        {
            m_items.Clear();
            m_items.AddRange(reader.ExReadList<ConfigBase>(ConfigBase.Create).OfType<ConfigDataTypeItem>());
        }

        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
                return false;
            var o = obj as ConfigDataTypes;
            if (o == null)
                return false;
            // Items are compared only after the base comparison succeeds.
            if (!ConfigBase.EqualsList(this.m_items, o.m_items))
                return false;

            return true;
        }
    }
}
