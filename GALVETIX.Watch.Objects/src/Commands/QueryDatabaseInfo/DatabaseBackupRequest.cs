using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.Commands.QueryDatabaseInfo
{
    /// <summary>
    /// Request database backup
    /// </summary>
    public class DatabaseBackupRequest : RequestBase
    {
        /// <summary>
        /// Command
        /// </summary>
        public override CommandEnum Command => CommandEnum.DbClean;

        /// <summary>
        /// Clean date. All data before the value will be deleted from database
        /// </summary>
        public DateTimeEx CleanDate
        {
            get { return m_cleanDate; }
            set { m_cleanDate = value; }
        }
        /// <summary>
        /// The default is the minimum date, so unless it is set the cutoff is the minimum value.
        /// </summary>
        private DateTimeEx m_cleanDate = DateTimeEx.MinValue;


        public override void Serialize(BinaryWriter writer)
        {
            m_cleanDate.Serialize(writer);
        }

        public override void Deserialize(BinaryReader reader)
        {
            // Must mirror DateTimeEx.Serialize in the write path.
            m_cleanDate = DateTimeEx.Deserialize(reader, false);
        }
    }
}
