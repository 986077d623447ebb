/*
 * Represents the root of the hierarchy, identified only by a Guid that also forms its key.
 */
using System;

using Newtonsoft.Json;

using GALVETIX.Shared.ViewSupport;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.Common
{
    public class RootObject : Data<RootObject>
    {
        public Guid Id { get; set; }

        [JsonConstructor]
        public RootObject()
        {
        }

        public RootObject(Guid id)
        {
            Id = id;
        }

        public override DataType Type => DataType.Root;

        public override IData GetKeyPart()
        {
            return new KeyRoot(Id);
        }

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        /// <summary>
        /// The only field is the key Id, so there is nothing to merge.
        /// </summary>
        public override void Update(RootObject source)
        {
        }

        public override string Dump()
        {
            return string.Format("Root {0}", Id);
        }
    }
}
