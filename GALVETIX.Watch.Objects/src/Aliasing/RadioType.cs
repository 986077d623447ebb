namespace GALVETIX.Watch.Objects.Aliasing
{
    public enum RadioType
    {
        /// <summary>
        /// Used when a table row has no RadioType value.
        /// </summary>
        NotSelected = 0,
        Portable = 1,
        Mobile = 2
    }
}
