/*
 * Enumerates keys for custom tree resources, here the toolbar items panel template.
 */
using System.Windows;

namespace GALVETIX.Tree.WPF
{
    public enum CustomTreeKeys
    {
        ToolbarItemsPanelTemplate,
    }
}
