namespace GALVETIX.Watch.Objects.Rest.Data
{
    public partial class Xrt : DataWithState<Xrt>
    {
        #region Propreties
        /// <summary>
        /// Not set anywhere in this class.
        /// </summary>
        public override DataType Type { get; }
        #endregion
    }
}
