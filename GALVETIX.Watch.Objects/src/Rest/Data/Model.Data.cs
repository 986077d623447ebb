/*
 * Single-bit topic flags that can be OR-ed together; Unset (0) means no topic, and each member
 * takes the next bit up to 0x80.
 */
using System;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Description;
using System.Diagnostics.CodeAnalysis;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    [Flags]
    public enum TopicType
    {
        Unset = 0x00,
        TopicRepeaterAlarms = 0x01,
        TopicRepeaterDiagnosticData = 0x02,
        TopicRepeaterChannels = 0x04,
        TopicSwiftChannel = 0x08,
        SetLocation = 0x10,
        SetColor = 0x20,
        SetRegion = 0x40,
        TopicRegion = 0x80
    }
}
