/*
 * Lists the roles a device can hold in the peers view, each with an explicit integer code.
 */
namespace GALVETIX.Watch.WidgetFactory.Widgets.DiagMototrboPeersWidget
{
    public enum DeviceRole : int
    {
        Peer = 0,
        Master = 1,
        RalrenexEnterprise = 2,
        RalrenexEnterpriseAgent = 3,
        Watch = 4,
        MNIS = 5,
        SwiftAgent = 6
    }
}
