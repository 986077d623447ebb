/*
 * MNIS status bytes: 0 normal, 1 fault, reserved 2 and 3, and UnsetValue 0xFF.
 */
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects
{
    public enum MnisStatusTypes : byte
    {
        NormalCondition = 0, FaultCondition = 1, RESERVED_1, RESERVED_2, UnsetValue = 0xFF
    }
}
