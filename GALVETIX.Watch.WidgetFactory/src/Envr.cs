/*
 * Holds the process-wide monitoring state that widgets share: the network, its data manager, the
 * logger, the UI scheduler, the command queue and item limits. Init must run first: it fills the
 * static properties and loads the network configuration from a file. If loading fails, it logs a
 * warning and keeps a fallback tree in which the first server node stands in as the network's
 * first server. OnAppReady then starts the network and subscribes to its changes, so that newly
 * added users are broadcast through the mediator. TestFeature is a stand-alone check of license
 * features.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GALVETIX.Watch.UI.WPF.Network.Objects.Common;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Services;
using GALVETIX.Watch.UI.WPF.Network.Services.Data;
using GALVETIX.Watch.UI.WPF.Network.Tags;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Materials.Infrastructure.Logs;
using GALVETIX.Watch.Materials.Infrastructure.RepositoryBase;
using System;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.License;
using GALVETIX.Localization;
using GALVETIX.Watch.UI.WPF.Network;
using GALVETIX.Common.WPF.Framework.Mediator;
using GALVETIX.Watch.WidgetFactory.Widgets.Commands;

namespace GALVETIX.Watch.WidgetFactory
{
    /// <summary>
    /// Every property here stays null or zero until Init has assigned it, so widgets that read Envr
    /// before Init will see empty values.
    /// </summary>
    public static class Envr
    {
        public static MonitoringNetwork DefaultNetwork { get; private set; }
        public static TaskScheduler UiScheduler { get; private set; }
        public static Guid MachineId { get; private set; }
        public static ILogService Logger { get; private set; }

        /// <summary>
        /// Runs the widgets' queued commands one at a time; made in Init, on the UI thread.
        /// </summary>
        public static CommandQueue Queue { get; private set; }

        public static IRepository<TreeBlueprint, IIdGuid> TreeBlueprints { get; private set; }
        public static DataManager2 Data2 { get; private set; }

        public static FilterModel LastActiveFilter
        {
            get;
            set;
        }
        
        public static int McvItemsLimitAutosize { get; set; }
        public static int McvItemsLimitMicro { get; set; }

        public static async Task Init(Guid machineId, ILogService logger, TaskScheduler uiScheduler, MonitoringNetwork network,
                                      string mnConfigFile, IRepository<TreeBlueprint, IIdGuid> treeBlueprints, 
                                      int mcvItemsLimitAutosize, int mcvItemsLimitMicro)
        {
            // A null logger is replaced by one built from the logger settings, so Logger and the
            // DataManager2 below always get a non-null service.
            if (logger == null)
            {
                logger = LogService.From(GALVETIX.Logger.Settings.Logger);
            }

            Logger = logger;

            MachineId = machineId;
            UiScheduler = uiScheduler;
            Queue = new CommandQueue();
            DefaultNetwork = network;

            // Only the config load and SetConfig are guarded, so the assignments after this block
            // run whether or not the file could be read.
            try
            {
                var dto = DataTreeDto.From(mnConfigFile);
                await DefaultNetwork.SetConfig(dto);
            }
            catch (Exception ex)
            {
                // Fallback path: the first node whose Data is a DeviceServerWatch has its Child
                // removed and becomes FirstServer; if no such node exists, FirstServer is left as
                // it was.
                var serverNode = DefaultNetwork.Tree.AllChildren.Nodes.FirstOrDefault(x => x.Data is DeviceServerWatch);
                if (serverNode != null)
                {
                    serverNode.Child.Remove();
                    DefaultNetwork.FirstServer = (DeviceServerWatch)serverNode.Data;
                }

                Logger.LogWarning($"Exception on read dto tree: {ex.Message} Use default configuration.");
            }
            
            TreeBlueprints = treeBlueprints;
            // This receives the local logger, which by this point is the same instance as Logger.
            Data2 = new DataManager2(DefaultNetwork, logger);

            McvItemsLimitAutosize = mcvItemsLimitAutosize;
            McvItemsLimitMicro = mcvItemsLimitMicro;
        }

        public static async Task OnAppReady()
        {
            DefaultNetwork.Start();

            // Removing the handler before adding it keeps a single subscription, so a repeated
            // call to OnAppReady does not raise UserConnected twice for one change.
            DefaultNetwork.Changed -= DefaultNetwork_Changed;
            DefaultNetwork.Changed += DefaultNetwork_Changed;

            await DefaultNetwork.CheckConnections();
        }

        private static void DefaultNetwork_Changed(object sender, NetworkChangedEventArgs e)
        {
            // Only UserObject entries from the Added set are forwarded, and the mediator is
            // notified only when there is at least one.
            var users = e.Added.Where(x => x is UserObject).ToList();
            if (users.Any())
            {
                Mediator.Instance.NotifyColleagues(EventNames.UserConnected, users);
            }
        }

        // license features

        public static bool TestFeature(LicenseInfo li, LicenseFeature feature)
        {
            // This returns true only when the license is present, holds the named feature, the
            // feature's Value is true and it is not expired; for example, a feature with Value
            // true but IsExpired true gives false.
            if (li != null && li.Features.ContainsKey(feature.Name))
            {
                var featureParams = li.Features[feature.Name];

                return featureParams.Value && !featureParams.IsExpired;
            }
            return false;
        }
    }
}
