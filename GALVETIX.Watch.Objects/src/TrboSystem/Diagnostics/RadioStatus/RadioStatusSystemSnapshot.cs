/*
 * Groups a system's extended radio status results under a key and a system id, together with
 * sending and receipt timestamps. Serialize writes the key, the 16-byte system id, a count and
 * then each result. Deserialize reads the same sequence and appends the results to the queue,
 * which the reader constructor creates empty beforehand. The timestamps are not part of the binary
 * form, so a snapshot read from a stream leaves them at their defaults.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects;

namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.RadioStatus
{
    public class RadioStatusSystemSnapshot : ISerializableObject
    {
        public WatchKey Wid { get; private set; }

        public Guid SystemId { get; private set; }

        public ConcurrentQueue<ExtendedStatusResult> ExtendedItems { get; }

        public DateTimeEx TimeStampSending { get; set; }

        public DateTimeEx TimeStampReceipt { get; set; }

        /// <summary>
        /// Creates the empty queue that Deserialize fills, which the reader constructor depends on.
        /// </summary>
        RadioStatusSystemSnapshot()
        {
            ExtendedItems = new ConcurrentQueue<ExtendedStatusResult>();
        }

        /// <summary>
        /// Copies the given extended results into a new queue and sets SystemId; Wid and the
        /// timestamps are set by the public constructor.
        /// </summary>
        RadioStatusSystemSnapshot(Guid systemId, IEnumerable<RssiStatusResult> items, IEnumerable<ExtendedStatusResult> extendedItems)
        {
            SystemId = systemId;
            ExtendedItems = new ConcurrentQueue<ExtendedStatusResult>(extendedItems);
        }

        public RadioStatusSystemSnapshot(
            WatchKey wid,
            Guid systemId,
            DateTimeEx timeStampSending,
            DateTimeEx timeStampReceipt,
            params ExtendedStatusResult[] items)
            : this(systemId, Enumerable.Empty<RssiStatusResult>(), items)
        {
            Wid = wid;
            TimeStampSending = timeStampSending;
            TimeStampReceipt = timeStampReceipt;
        }

        public RadioStatusSystemSnapshot(BinaryReader reader)
            : this()
        {
            Deserialize(reader);
        }

        public void Serialize(BinaryWriter writer)
        {
            Wid.Serialize(writer);
            writer.Write(SystemId.ToByteArray());
            // The count goes before the items so that Deserialize knows how many to read.
            writer.Write(ExtendedItems.Count);
            foreach (var item in ExtendedItems)
            {
                item.Serialize(writer);
            }
        }

        public void Deserialize(BinaryReader reader)
        {
            var wid = new WatchKey();
            wid.Deserialize(reader);
            Wid = wid;
            SystemId = new Guid(reader.ReadBytes(16));
            var count = reader.ReadInt32();
            for (var i = 0; i < count; i++)
            {
                // Enqueues onto the existing queue, so calling Deserialize again on the same
                // instance adds to the results already there.
                ExtendedItems.Enqueue(new ExtendedStatusResult(reader));
            }
        }
    }
}
