/*
 * Describes a server status event: an id, a caption, a description, and optional success and
 * progress values. It is written to binary with a presence flag before each optional field, and
 * Deserialize reads the fields back in the same order. Create assigns ids from a static counter.
 */
using System;
using System.IO;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects
{
    public class ServerStatusEvent : ISerializableObject
    {
        public int Id;
        public string Caption;
        public string Description;
        /// <summary>
        /// Starts at zero, so successive Create calls yield ids 0, 1, 2 and so on.
        /// </summary>
        private static int m_idCounter;

        public bool? Success;
        public int? Progress;
        public int? MaxProgress;

        public ServerStatusEvent()
        {

        }
        public ServerStatusEvent(int id, string caption, int? maxProgress = null, int? progress = null)
        {
            Id = id;
            Caption = caption;
            Progress = progress;
            MaxProgress = maxProgress;
        }
        public ServerStatusEvent(BinaryReader reader)
        {
            Deserialize(reader);
        }

        public static ServerStatusEvent Create(string caption, int? maxProgress = null, int? progress = null)
        {
            return new ServerStatusEvent(m_idCounter++, caption, maxProgress, progress);
        }
        /// <summary>
        /// Id is always written as an Int32. A caption or description that is null, empty or
        /// whitespace writes only a false flag, so a caption of "  " reads back as null.
        /// </summary>
        public void Serialize(BinaryWriter writer)
        {
            writer.Write(Id);

            writer.Write(!string.IsNullOrWhiteSpace(Caption));
            if (!string.IsNullOrWhiteSpace(Caption))
            {
                writer.Write(Caption);
            }

            writer.Write(!string.IsNullOrWhiteSpace(Description));
            if (!string.IsNullOrWhiteSpace(Description))
            {
                writer.Write(Description);
            }

            writer.Write(Success != null);
            if (Success != null)
            {
                writer.Write(Success.Value);
            }

            writer.Write(MaxProgress != null);
            if (MaxProgress != null)
            {
                writer.Write(MaxProgress.Value);
            }

            writer.Write(Progress != null);
            if (Progress != null)
            {
                writer.Write(Progress.Value);
            }
        }
        /// <summary>
        /// Must read in the exact order Serialize writes. A field whose flag is false keeps its
        /// current value, which is null on an instance built with the reader constructor.
        /// </summary>
        public void Deserialize(BinaryReader reader)
        {
            Id = reader.ReadInt32();
            if (reader.ReadBoolean())
            {
                Caption = reader.ReadString();
            }

            if (reader.ReadBoolean())
            {
                Description = reader.ReadString();
            }

            if (reader.ReadBoolean())
            {
                Success = reader.ReadBoolean();
            }

            if (reader.ReadBoolean())
            {
                MaxProgress = reader.ReadInt32();
            }

            if (reader.ReadBoolean())
            {
                Progress = reader.ReadInt32();
            }
        }
    }
}
