namespace GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByRadio
{
    /// <summary>
    /// Values are explicit and not sequential; keep them as they are. AllProtocols is int.MaxValue
    /// and OtherProtocols is -1.
    /// </summary>
    public enum ProtocolEnum
    {
        VoiceProtocol = 32, // Голосові протоколи
        GpsProtocol = 8, // GPS
        ArsProtocol = 1, // Протоколи АРС
        OtherProtocols = -1, // Інші протоколи
        AllProtocols = int.MaxValue // Всі протоколи
    }
}
