/*
 * Defines a server-ghost configuration entry that can stand in for a real server configuration
 * held in the optional Ghost property. Latitude, Longitude, Color and Created forward reads and
 * writes to Ghost when it is set, and otherwise use private cached fields. Serialization writes
 * the base data, then a presence flag, then Ghost's own data. Deserialization reads them back in
 * that same order. Equality extends base equality with a comparison of the wrapped servers.
 */
#region Source

using System;
using System.IO;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Config.Base;

#endregion

namespace GALVETIX.Watch.Objects.Config
{
    public class ConfigServerGhost : ConfigBaseWithLLC
    {
        /// <summary>
        /// Backing value for Latitude, used only while Ghost is null; values cached here are not
        /// copied into Ghost when Ghost is later assigned.
        /// </summary>
        private double? m_cachedLa;
        private double? m_cachedLo;
        private string m_cachedCo;
        private DateTimeEx m_cachedCreated;

        public override ConfigType Type { get { return ConfigType.ServerGhost; } }

        public override Version GetVersion()
        {
            return new Version(1, 0);
        }

        #region config specific
        /// <summary>
        /// The wrapped server configuration. Assigning it switches every overridden geo, color and
        /// creation property to the server's values, and the cached fields are then ignored until
        /// Ghost becomes null again.
        /// </summary>
        public ConfigServer Ghost { get; set; }
        #endregion

        #region overrides
        /// <summary>
        /// Geo information about server, including 
        /// Latitude
        /// </summary>
        public override double? Latitude
        {
            get
            {
                if (Ghost == null)
                    return m_cachedLa;

                return Ghost.Latitude;
            }
            set
            {
                if (Ghost != null)
                    Ghost.Latitude = value;
                else
                    m_cachedLa = value;
            }
        }
        /// <summary>
        /// Geo information about server, including 
        /// Longitude
        /// </summary>
        public override double? Longitude
        {
            get
            {
                if (Ghost == null)
                    return m_cachedLo;

                return Ghost.Longitude;
            }
            set
            {
                if (Ghost != null)
                    Ghost.Longitude = value;
                else
                    m_cachedLo = value;
            }
        }
        /// <summary>
        /// Color 
        /// </summary>
        public override string Color
        {
            get
            {
                if (Ghost == null)
                    return m_cachedCo;

                return Ghost.Color;
            }
            set
            {
                if (Ghost != null)
                    Ghost.Color = value;
                else
                    m_cachedCo = value;
            }
        }
        /// <summary>
        /// Date/Time when Server object has been created
        /// Usually a Server object gets created as a result of topology import or when a new server is added from UI
        /// </summary>
        public override DateTimeEx Created
        {
            get
            {
                // Unlike the other overrides, the cache is also the fallback when Ghost exists but
                // its own Created is null.
                return Ghost?.Created ?? m_cachedCreated;
            }
            set
            {
                if (Ghost != null)
                    Ghost.Created = value;
                else
                    m_cachedCreated = value;
            }
        }
        #endregion
        #region overrides
        public override void Accept(Func<IConfigVisitor> f)
        {
            base.Accept(f);
            // The visitor factory is invoked again here, so this visit may use a different visitor
            // instance than the one the base call used.
            f().Visit(this);
        }
        protected override void OnSerialize(BinaryWriter writer)
        {
            base.OnSerialize(writer);
            // The flag lets OnDeserialize know whether any server data follows; without it a null
            // Ghost could not be told apart from the next field.
            writer.Write(Ghost != null);
            Ghost?.Serialize(writer);
        }
        protected override void OnDeserialize(BinaryReader reader)
        {
            base.OnDeserialize(reader);
            if (reader.ReadBoolean())
                Ghost = Create(reader) as ConfigServer;
        }
        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
                return false;

            if (!(obj is ConfigServerGhost o))
                return false;

            // The static object.Equals treats two null ghosts as equal and a null versus a
            // non-null ghost as different.
            if (!Equals(Ghost, o.Ghost)) return false;
            return true;
        }
        #endregion
    }
}
