/*
 * Sets the data type that Xrt nodes report to Xrt.
 */
namespace GALVETIX.Watch.Objects.Rest.Data
{
    public partial class Xrt : DataWithState<Xrt>
    {
        #region Propreties
        public override DataType Type { get; } = DataType.Xrt;
        #endregion
    }
}
