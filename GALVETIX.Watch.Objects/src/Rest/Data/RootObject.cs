/*
 * Represents the root node of the data, keyed by a Guid Id.
 */
using System;
using Newtonsoft.Json;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public class RootObject : Data<RootObject>
    {
        private Guid m_id;

        public Guid Id
        {
            get => m_id;
            set => SetField(ref m_id, value);
        }

        [JsonConstructor]
        public RootObject()
        {
        }

        /// <summary>
        /// New gives a root with Wid set to WatchKey.Root. The JSON constructor leaves Wid unset.
        /// </summary>
        public static RootObject New => new RootObject { Wid = WatchKey.Root };

        public override DataType Type => DataType.Root;

        public override IData GetKeyPart() => new KeyRoot(Id);

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        /// <summary>
        /// Copies nothing, so a root keeps its own Id across updates.
        /// </summary>
        public override void Update(RootObject source)
        {
        }

        public override string Dump()
        {
            return $"Root {Id}";
        }
    }
}
