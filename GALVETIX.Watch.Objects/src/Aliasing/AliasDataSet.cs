/*
 * Holds one AliasCollection per alias type and turns numeric peer, source and target IDs into
 * display names. SetAliasList builds a new collection from a record list, replaces any earlier one
 * for that type and raises AliasesChanged. GetAliasList returns that collection, or throws if the
 * type is not registered. The static lookups all end in TryFindAlias, which turns a missing type
 * or a blank alias into a false result. The Get...Name helpers then fall back to the number as
 * text. Peer lookups use a combined ID that holds the site in the top 8 bits and the peer in the
 * low 24. Serialization writes the whole dictionary, and reading it back replaces the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using GALVETIX.Watch.Objects.Properties;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Serializers;

namespace GALVETIX.Watch.Objects.Aliasing
{
    public class AliasDataSet : ISerializableObject
    {
        #region Events

        /// <summary>
        /// Raised by RequestAliasesChanged, which SetAliasList calls after each replacement; Clear
        /// and Deserialize do not raise it.
        /// </summary>
        public event EventHandler AliasesChanged;

        #endregion Events

        #region Fields

        /// <summary>
        /// Dictionary of alias services each with collection of aliases. 
        /// </summary>
        private Dictionary<AliasUnitIDTypes, AliasCollection> m_items = new Dictionary<AliasUnitIDTypes, AliasCollection>();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Class constructor.
        /// </summary>
        public AliasDataSet()
        {
        }

        #endregion Constructors

        #region Method AliasList

        /// <summary>
        /// Returns list of UnitIDRecords of passed type, throws ArgumentOutOfRangeException if type is not registered
        /// </summary>
        public AliasCollection GetAliasList(AliasUnitIDTypes type)
        {
            // An unknown type throws ArgumentOutOfRangeException, and TryFindAlias catches this to
            // report that no alias exists.
            if (!m_items.ContainsKey(type))
            {
                throw new System.ArgumentOutOfRangeException("type");
            }
            else
            {
                return m_items[type];
            }
        }

        /// <summary>
        /// Sets Alias list by passed value and type
        /// </summary>
        /// <param name="table">Alias list</param>
        /// <param name="type">Type of alias list</param>
        public void SetAliasList(List<UnitIDRecord> table, AliasUnitIDTypes type)
        {
            if (null == table)
            {
                throw new System.ArgumentNullException("Set AliasCollection table");
            }
            // Both branches install a new collection, so handlers attached to the old collection's
            // CollectionChanged no longer get its updates.
            if (!m_items.ContainsKey(type))
            {
                m_items.Add(type, new AliasCollection(table));
            }
            else
            {
                m_items[type] = new AliasCollection(table);
            }
            RequestAliasesChanged();
        }

        #endregion Method AliasList

        /// <summary>
        /// Removes all aliases from this dataset
        /// </summary>
        /// <remarks>Use with caution!</remarks>
        public void Clear()
        {
            // Only empties the dictionary and raises no event; GetAliasList then throws for every
            // type until SetAliasList runs again.
            this.m_items.Clear();
        }

        /// <summary>
        /// This method is raised when updating list of aliases.
        /// </summary>
        public void RequestAliasesChanged()
        {
            if (AliasesChanged != null)
            {
                AliasesChanged(this, EventArgs.Empty);
            }
        }

        #region PEB alias support static methods
        /// <summary>
        /// Fills in alias for all fields of the log recodrds.
        /// </summary>
        /// <param name="logRecord">Log record.</param>
        public static void FillAlias(LogRecord logRecord, AliasDataSet aliases)
        {
            // The three lookups are independent, and each falls back to the numeric ID when no
            // alias is found.
            Tuple<string, string, string> results = AliasDataSet.GetPeerSourceTarget(aliases, logRecord.SiteId, logRecord.PeerId, logRecord.IsGroup, logRecord.SourceId, logRecord.TargetId);
            logRecord.PeerAlias     = results.Item1;
            logRecord.SourceAlias   = results.Item2;
            logRecord.TargetAlias   = results.Item3;            
        }

        public static Tuple<string, string, string> GetPeerSourceTarget(AliasDataSet aliases, uint siteId, uint peerId, bool isGroup, uint sourceId, uint targetId)
        {           
            string peerAlias    = GetPeerName(aliases, siteId, peerId);
            string sourceAlias  = GetSourceName(aliases, sourceId);
            string targetAlias  = GetTargetName(aliases, targetId, isGroup);

            return Tuple.Create(peerAlias, sourceAlias, targetAlias);
        }

        public static string GetPeerName(AliasDataSet aliases, uint siteId, uint peerId, string secondName = null)
        {
            string alias;
            if (AliasDataSet.TryFindPeerAlias(aliases, siteId, peerId, out alias))
            {
                return alias;
            }
            
            // Fallback text: site 3 with peer 100 gives "3.100", and site 0 with peer 100 gives
            // "100".
            string fallback =  siteId > 0 ? string.Format("{0}.{1}", siteId, peerId) : peerId.ToString();

            // secondName is added only when no alias was found, so site 3, peer 100 and "North"
            // give "3.100 / North".
            if (!string.IsNullOrWhiteSpace(secondName))
            {
                return fallback + " / " + secondName;
            }

            return fallback;
        }

        public static bool TryFindPeerAlias(AliasDataSet aliases, uint siteId, uint peerId, out string alias)
        {
            string peerAlias;

            // The lookup uses the combined ID, so the same peer number at different sites can have
            // different aliases.
            if (AliasDataSet.TryFindAlias(aliases, AliasUnitIDTypes.Peer, AliasDataSet.GetPeerIdFull(siteId, peerId), out peerAlias))
            {
                // An alias "Hub" for peer 100 becomes "Hub / 100"; an alias that equals "100" is
                // returned unchanged.
                alias = peerAlias != peerId.ToString() ? string.Format("{0} / {1}", peerAlias, peerId) : peerAlias;
                return true;
            }

            alias = string.Empty;
            return false;
        }

        //PEB alias conversions
        private const uint PEBAlias_BASE_PEER_DECIMAL = 16777215;

        /// <summary>
        /// Extract PeerId from full PeerId
        /// </summary>
        /// <param name="peerIdFull">PeerId with concatenated ConductorId</param>
        /// <returns>Peer Id</returns>
        public static uint GetPeerIdFrom(uint peerIdFull)
        {
            // Keeps the low 24 bits: 50331748 & 16777215 = 100.
            return peerIdFull & PEBAlias_BASE_PEER_DECIMAL;     
        }

        /// <summary>
        /// Extract ConductorId from full PeerId
        /// </summary>
        /// <param name="peerIdFull">PeerId with concatenated ConductorId</param>
        /// <returns>Site Id</returns>
        public static byte GetSiteIdFrom(uint peerIdFull)
        {
            // Takes the top 8 bits: 50331748 >> 24 = 3. Only 8 bits remain after the shift, so the
            // byte cast loses nothing.
            return (byte)(peerIdFull >> 24);
        }

        /// <summary>
        /// Build full PeerId from ConductorId and PeerId
        /// </summary>
        /// <param name="siteId">Conductor ID</param>
        /// <param name="peerId">Peer ID</param>
        /// <returns>PeerID</returns>
        public static uint GetPeerIdFull(uint siteId, uint peerId)
        {
            // Shift and & bind more tightly than |, so this is (siteId << 24) | (peerId & mask);
            // site 3 with peer 100 gives 50331748. Site bits above the eighth are shifted out of
            // the uint, and peer bits above the 24th are masked away.
            return siteId << 24 | peerId & PEBAlias_BASE_PEER_DECIMAL;
        }
        #endregion // PEB alias support static methods

        #region SourceId / TargetId alias support
        public static string GetTargetName(AliasDataSet aliases, uint targetId, bool isGroup)
        {
            string targetAlias;
            if (AliasDataSet.TryFindTargetAlias(aliases, targetId, isGroup, out targetAlias))
            {
                return targetAlias;
            }
            return targetId.ToString();
        }

        public static bool TryFindTargetAlias(AliasDataSet aliases, uint targetId, bool isGroup, out string alias)
        {
            // Target ID 16777215, the same value as the 24-bit mask, resolves to the
            // AllRadios_text resource before any group or radio lookup, even when no aliases are
            // loaded.
            if (targetId == 16777215)
            {
                alias = GALVETIX.Watch.Objects.Properties.Resources.AllRadios_text;
                return true;
            }
            else if (isGroup)
            {
                // Group targets are looked up in the Radiogroup list and all other targets in the
                // Radio list.
                return AliasDataSet.TryFindGroupAlias(aliases, targetId, out alias);
            }
            else
            {
                return AliasDataSet.TryFindRadioAlias(aliases, targetId, out alias);
            }
        }

        public static string GetSourceName(AliasDataSet aliases, uint sourceId)
        {
            string sourceAlias;
            if (AliasDataSet.TryFindSourceAlias(aliases, sourceId, out sourceAlias))
            {
                return sourceAlias;
            }
            else
            {
                return sourceId.ToString();
            }
        }

        public static bool TryFindSourceAlias(AliasDataSet aliases, uint sourceId, out string alias)
        {
            // Source IDs are looked up only in the Radio list, with no group flag involved.
            return TryFindAlias(aliases, AliasUnitIDTypes.Radio, sourceId, out alias);
        }

        private static bool TryFindAlias(AliasDataSet aliases, AliasUnitIDTypes type, uint unitId, out string alias)
        {
            List<UnitIDRecord> _aliases = null;
            try
            {
                // Any exception here, such as a null aliases argument or an unregistered type, is
                // caught below and turned into false with an empty alias.
                _aliases = AliasCollection.FetchDataTable(aliases.GetAliasList(type).Items);
            }
            catch 
            {
                alias = string.Empty;
                return false;
            }

            // The first record with a matching UnitID is used, and a blank or whitespace alias
            // counts as not found.
            UnitIDRecord item = _aliases.FirstOrDefault(x => x.UnitID == unitId);
            if (item != null && !string.IsNullOrWhiteSpace(item.Alias))
            {
                alias = item.Alias;
                return true;
            }

            alias = string.Empty;
            return false;
        }

        private static bool TryFindRadioAlias(AliasDataSet aliases, uint subscriberId, out string alias)
        {
            AliasUnitIDTypes type = AliasUnitIDTypes.Radio;
            return TryFindAlias(aliases, type, subscriberId, out alias);
        }

        private static bool TryFindGroupAlias(AliasDataSet aliases, uint groupId, out string alias)
        {
            AliasUnitIDTypes type = AliasUnitIDTypes.Radiogroup;
            return TryFindAlias(aliases, type, groupId, out alias);
        }


        #endregion // SourceId / TargetId alias support support

        #region ISerializableObject Members

        public void Serialize(System.IO.BinaryWriter writer)
        {
            // Keys are written through AliasUnitIDTypeSerializer as ints and values through
            // SerializerDefault<AliasCollection>; Deserialize must build the same pair to read
            // them back.
            new SerializerDictionary<Dictionary<AliasUnitIDTypes, AliasCollection>, AliasUnitIDTypes, AliasCollection>(
                new AliasUnitIDTypeSerializer(),
                new SerializerDefault<AliasCollection>()
            ).Serialize(writer, this.m_items);
        }

        public void Deserialize(System.IO.BinaryReader reader)
        {
            SerializerDictionary<Dictionary<AliasUnitIDTypes, AliasCollection>, AliasUnitIDTypes, AliasCollection> serializer =
                new SerializerDictionary<Dictionary<AliasUnitIDTypes, AliasCollection>, AliasUnitIDTypes, AliasCollection>(
                    new AliasUnitIDTypeSerializer(),
                    new SerializerDefault<AliasCollection>()
                );

            // Replaces the dictionary outright without raising AliasesChanged.
            this.m_items = serializer.Deserialize(reader);
        }

        #endregion

        #region Private Type AliasUnitIDTypeSerializer

        /// <summary>
        /// Stores the enum as its int value, so reordering the AliasUnitIDTypes members would
        /// change how stored keys are read.
        /// </summary>
        class AliasUnitIDTypeSerializer : ISerializer<AliasUnitIDTypes>
        {
            #region ISerializer<AliasUnitIDTypes> Members

            public void Serialize(BinaryWriter writer, AliasUnitIDTypes obj)
            {
                writer.Write((int)obj);
            }

            public AliasUnitIDTypes Deserialize(BinaryReader reader)
            {
                return (AliasUnitIDTypes)reader.ReadInt32();
            }

            #endregion
        }

        #endregion
    }
}
