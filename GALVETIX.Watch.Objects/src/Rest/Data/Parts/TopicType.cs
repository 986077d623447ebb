/*
 * Single-bit flags, so topics combine; for example TopicRepeaterAlarms | TopicRepeaterChannels is
 * 5.
 */
using System;

namespace GALVETIX.Watch.Objects.Rest.Data.Parts
{
    [Flags]
    public enum TopicType
    {
        Unset = 0,
        TopicRepeaterAlarms = 1,
        TopicRepeaterDiagnosticData = 2,
        TopicRepeaterChannels = 4,
        TopicSwiftChannel = 8,
        SetLocation = 16,
        SetColor = 32,
        SetRegion = 64,
        TopicRegion = 128,
    };
}
