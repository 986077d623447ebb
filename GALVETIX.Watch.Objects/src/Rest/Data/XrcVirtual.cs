/*
 * Sets the data type that XRC virtual nodes report to XrcVirtual.
 */
namespace GALVETIX.Watch.Objects.Rest.Data
{
    public partial class XrcVirtual : DataWithState<XrcVirtual>
    {
        public override DataType Type { get; } = DataType.XrcVirtual;
    }
}
