namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax.Enums
{
    /// <summary>
    /// Kind of a stored CapMax message, written before its fields so the reader can create the
    /// right class.
    /// </summary>
    public enum SerializedObjectType
    {
        TcStatus = 1,
        CallStatus = 2,
        DataGwStatus = 3,
        RepeaterState = 4,
        QueMessage = 5
    }
}
