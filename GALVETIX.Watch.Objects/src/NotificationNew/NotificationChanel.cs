/*
 * Notification delivery channels numbered 0 to 4 in declaration order; UserEmail is 0 and the
 * default.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;
using System;

namespace GALVETIX.Watch.Objects.NotificationNew
{
    [Flags]
    public enum NotificationChanel
    {
        UserEmail = 0,

        ListEmail,

        Push,

        Snmp,

        Console
    }
}
