/*
 * Ways to select subscribers, numbered by position from Default 0 to Tags 5.
 */
using GALVETIX.Watch.Objects.Properties;
using System;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Subscribers
{
    public enum SubscriberType
    {
        Default = 0,
        AllowAll,
        Single,
        Range,
        Mask,
        Tags
    }
}
