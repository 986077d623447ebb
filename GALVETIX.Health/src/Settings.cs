using System;
using GALVETIX.Logger;
namespace GALVETIX.Health;

/// <summary>
/// Global values for configure healthcheck.
/// </summary>
public static class Settings
{
    /// <summary>
    /// Specifies minimal protocol version for backward compatible.
    /// </summary>
    public static Version MinProtocolVersion = new Version(1, 0);

    /// <summary>
    /// Specifies protocol version.
    /// </summary>
    public static Version ProtocolVersion = new Version(1, 4);

    /// <summary>
    /// Network configuration.
    /// </summary>
    public static NetworkConfig NetworkConfig { get; } = new NetworkConfig();

    /// <summary>
    /// logger.
    /// </summary>
    public static ILogger Logger { get; set; } = GALVETIX.Logger.Settings.Logger;

    /// <summary>
    /// Name of the file with mock telemetry information.
    /// If specified, the Healthcheck will always use a file for data.
    /// </summary>
    public static string HealthData_MockFile { get; set; } = "";
}
