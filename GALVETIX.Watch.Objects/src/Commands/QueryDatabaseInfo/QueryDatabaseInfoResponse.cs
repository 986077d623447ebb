/*
 * Returns database info and a log size after the base response's result code and error text.
 * OnSerialize writes the DbInfo first and then the size as a double, and OnDeserialize reads them
 * back in that order.
 */
using System.IO;
using GALVETIX.Shared.Database;

namespace GALVETIX.Watch.Objects.Commands.QueryDatabaseInfo
{
    /// <summary>
    /// QueryDatabaseInfo command response
    /// </summary>
    public class QueryDatabaseInfoResponse : ResponseBase
    {
        /// <summary>
        /// Database info
        /// </summary>
        public DbInfo Info
        {
            get { return m_info; }
            set { m_info = value; }
        }
        private DbInfo m_info;

        /// <summary>
        /// DB log size
        /// </summary>
        public double LogSize
        {
            get { return m_logSize; }
            set { m_logSize = value; }
        }
        /// <summary>
        /// Holds -1 until it is set or read from the stream.
        /// </summary>
        public double m_logSize = -1;

        protected override void OnSerialize(BinaryWriter writer)
        {
            // m_info must be set before serializing, because the DbInfo is written without a null
            // flag.
            m_info.Serialize(writer);

            writer.Write(LogSize);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            // A fresh DbInfo is built on each read, replacing any earlier one.
            m_info = new DbInfo();
            m_info.Deserialize(reader);

            LogSize = reader.ReadDouble();
        }
    }
}
