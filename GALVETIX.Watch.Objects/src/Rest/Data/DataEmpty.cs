/*
 * Placeholder data object with type Unset and an empty key. Its Update is overridden to do
 * nothing, so not even IconType is copied from the source.
 */
using System;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;
using GALVETIX.Watch.Objects.Rest.Helper;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public class DataEmpty : Data<DataEmpty>
    {
        public DataEmpty()
        {
        }

        public override DataType Type => DataType.Unset;
        public override IData GetKeyPart() => new KeyEmpty();

        public override void Accept(Func<IDataVisitor> f) => f().Visit(this);

        public override string Dump() => "DataEmpty";

        public override void Update(DataEmpty source)
        {
        }
    }
}
