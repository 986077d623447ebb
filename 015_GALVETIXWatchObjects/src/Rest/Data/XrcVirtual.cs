namespace GALVETIX.Watch.Objects.Rest.Data
{
    public partial class XrcVirtual : DataWithState<XrcVirtual>
    {
        /// <summary>
        /// Not set anywhere in this class.
        /// </summary>
        public override DataType Type { get; }
    }
}
