namespace GALVETIX.Watch.Objects.Rest.Data.Parts
{
    /// <summary>
    /// Values are bits 1, 2, 4 and 8, although the enum is not marked Flags.
    /// </summary>
    public enum SeverityType
    {
        Unset = 0,
        Information = 1,
        Minor = 2,
        Major = 4,
        Critical = 8,
    }
}
