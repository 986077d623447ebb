/*
 * Adds region editing to any IRegionsHolder through extension methods. CanSetRegion applies the
 * same disposal, status and server checks that MonitoringObject.CanSetLocation uses. SetRegion
 * sends the change keyed by the holder's data Wid over DataManager2 under the region topic.
 */
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Services.Data;
using System.Collections.Specialized;
using System.Threading;
using System.Threading.Tasks;

namespace GALVETIX.Watch.UI.WPF.Network.Objects
{
    public static class RegionsHolderExtension
    {
        public static bool CanSetRegion(this IRegionsHolder rh)
        {
            return !rh.IsDisposed 
                && rh.State.ClientStatus != Watch.Objects.Rest.Data.Parts.ConnectionStatus.Unset 
                && rh.TryGetServer(out DeviceServerWatch serverWatch) 
                && serverWatch.CanSetLocation();
        }
        /// <summary>
        /// Returns an already completed task right after sending, so awaiting it does not wait for
        /// the server to apply the region.
        /// </summary>
        public static Task SetRegion(this IRegionsHolder rh, bool isInbound, NotifyCollectionChangedAction action, IRegion region, CancellationToken ct)
        {
            new DataManager2(rh.Network).Send(rh.Data.Wid, Watch.Objects.Rest.Data.Parts.TopicType.TopicRegion, isInbound, action, region);
            return Task.CompletedTask;
        }
    }
}
