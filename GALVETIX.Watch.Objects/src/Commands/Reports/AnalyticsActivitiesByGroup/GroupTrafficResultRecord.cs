/*
 * Holds one group's voice-traffic totals: id, alias, call count, total and average durations, and
 * a percentage. It writes itself to a binary stream and reads itself back in the same order. It
 * orders records by call count, so sorting a list puts the busiest groups first.
 */
using GALVETIX.Shared.Common;
using System;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByGroup
{
    public class GroupTrafficResultRecord : ISerializableObject, IComparable<GroupTrafficResultRecord>
    {

        private int groupId;
        private string groupAlias;
        private TimeSpan totalVoiceUsage;
        private int totalVoiceCalls;
        private TimeSpan averageVoiceDuration;
        private double totalPerc;


        public GroupTrafficResultRecord()
        {

        }

        public int GroupId
        {
            get => groupId;
            set => groupId = value;
        }

        public TimeSpan TotalVoiceUsage
        {
            get => totalVoiceUsage;
            set => totalVoiceUsage = value;
        }

        public int TotalVoiceCalls
        {
            get => totalVoiceCalls;
            set => totalVoiceCalls = value;
        }

        public TimeSpan AverageVoiceDuration
        {
            get => averageVoiceDuration;
            set => averageVoiceDuration = value;
        }

        public double TotalPerc
        {
            get => totalPerc;
            set => totalPerc = value;
        }

        public string GroupAlias
        {
            get => groupAlias;
            set => groupAlias = value;
        }


        #region ISerializableObject

        public void Serialize(BinaryWriter writer)
        {
            writer.Write(GroupId);

            // A boolean flag comes before the alias, so null and empty both travel as a single
            // false byte; the string is written only when the flag is true.
            bool hasGroupAlias = !string.IsNullOrEmpty(GroupAlias);
            writer.Write(hasGroupAlias);
            if (hasGroupAlias)
            {
                writer.Write(GroupAlias);
            }

            // TimeSpans are written as Int64 tick counts and rebuilt with new TimeSpan(ticks), so
            // no precision is lost.
            writer.Write(TotalVoiceUsage.Ticks);
            writer.Write(TotalVoiceCalls);
            writer.Write(AverageVoiceDuration.Ticks);
            writer.Write(TotalPerc);
        }

        public void Deserialize(BinaryReader reader)
        {
            GroupId = reader.ReadInt32();

            bool hasGroupAlias = reader.ReadBoolean();
            // When the flag is false, GroupAlias is not touched. It stays null on a new record, so
            // an empty alias comes back as null.
            if (hasGroupAlias)
            {
                GroupAlias = reader.ReadString();
            }

            TotalVoiceUsage = new TimeSpan(reader.ReadInt64());
            TotalVoiceCalls = reader.ReadInt32();
            AverageVoiceDuration = new TimeSpan(reader.ReadInt64());
            TotalPerc = reader.ReadDouble();
        }

        /// <summary>
        /// The comparison is reversed: more calls compares as smaller. Example: this with 10 calls
        /// against other with 3 returns -1, so this sorts first. Equal counts return 0, and a null
        /// other throws.
        /// </summary>
        public int CompareTo(GroupTrafficResultRecord other)
        {
            if (this.TotalVoiceCalls == other.TotalVoiceCalls)
                return 0;

            return this.TotalVoiceCalls > other.TotalVoiceCalls ? -1 : 1;
        }

        #endregion
    }
}
