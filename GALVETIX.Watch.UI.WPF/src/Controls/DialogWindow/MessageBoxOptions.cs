/*
 * Bit flags for message box options, combinable with bitwise OR.
 */
using System;

namespace GALVETIX.Watch.UI.WPF.Controls.DialogWindow
{
    [Flags]
    public enum MessageBoxOptions
    {
        None                = 0,
        DialogWindow        = 0x00000001,
        ServiceNotification = 0x00000002
    }
}
