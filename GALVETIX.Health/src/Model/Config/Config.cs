/*
 * Builds a model of a server configuration from a ConfigResponse, choosing an initializer by the
 * protocol version the data was parsed from. Version 1.1 data fills the supported versions, build,
 * name, systems and remote agents. Versions 1.2 to 1.4 run that same 1.1 step first and then add
 * the product type, app and instance names and the redundancy flag. Each transport system is
 * mapped to its model subclass by its runtime type. Remote agents are converted one by one with
 * the same version. ToString renders the result as multi-line text.
 */
using GALVETIX.Health.Transport.Network.Messages.Config;
using System;
using System.Collections.Generic;
using System.Text;
using RemoteAgent = GALVETIX.Health.Model.Config.RemoteAgent;
using SwiftAgent = GALVETIX.Health.Model.Config.SwiftAgent;

namespace GALVETIX.Health.Model.Config
{
    public class Config
    {
        #region Public Members
        //since 1.1
        internal Version MinSupportedVersion;
        internal Version MaxSupportedVersion;
        public Version BuildVersion;
        public string Name;

        /// <summary>
        /// Both lists start empty and are replaced only when the response carries a non-null list,
        /// so they stay empty when the response has none.
        /// </summary>
        public List<System> Systems = new List<System>();
        public List<RemoteAgent> RemoteAgents = new List<RemoteAgent>();
        //since 1.2
        public ProductType? ProductType;
        public string AppName;
        public string InstanceName;
        public bool SupportsRedundancy;
        #endregion
        #region Constructors

        public Config() { }

        public Config(ConfigResponse response, Version dataParsedFrom)
        {
            // Any major other than 1, or minor 0 or above 4, returns early: every field keeps its
            // default and both lists stay empty.
            if (dataParsedFrom.Major == 1)
                switch (dataParsedFrom.Minor)
                {
                    case 1:
                        InitFrom1_1(response, dataParsedFrom);
                        break;
                    case 2:
                    case 3:
                    case 4:
                        InitFrom1_2(response, dataParsedFrom);
                        break;
                    default:
                        return;
                }
        }

        private void InitFrom1_1(ConfigResponse response, Version dataParsedFrom)
        {
            // With a null response nothing is copied, and the object keeps its defaults.
            if (response != null)
            {
                this.MinSupportedVersion = response.MinSupportedVersion;
                this.MaxSupportedVersion = response.MaxSupportedVersion;
                this.BuildVersion = response.BuildVersion;
                this.Name = response.Name;

                if (response.Systems != null)
                {
                    // The new list is sized to the incoming count, and it replaces the initial
                    // empty list.
                    this.Systems = new List<System>(response.Systems.Count);
                    // Dispatches on the concrete transport type. A system of any other type throws
                    // ArgumentOutOfRangeException, so construction of the whole config fails.
                    foreach (var sys in response.Systems)
                        switch (sys)
                        {
                            case Transport.Network.Messages.Config.SwiftAgent swiftAgent:
                                this.Systems.Add(new SwiftAgent(swiftAgent, dataParsedFrom));
                                break;
                            case Transport.Network.Messages.Config.SystemGeneric systemGeneric:
                                this.Systems.Add(new SystemGeneric(systemGeneric, dataParsedFrom));
                                break;
                            case Transport.Network.Messages.Config.CapMax.SystemCapMax systemCapMax:
                                this.Systems.Add(new CapMax.SystemCapMax(systemCapMax, dataParsedFrom));
                                break;
                            default:
                                throw new ArgumentOutOfRangeException(nameof(sys));
                        }
                }

                if (response.RemoteAgents != null)
                {
                    RemoteAgents = new List<RemoteAgent>(response.RemoteAgents.Count);
                    foreach (var ra in response.RemoteAgents)
                        RemoteAgents.Add(new RemoteAgent(ra, dataParsedFrom));
                }
            }
        }

        private void InitFrom1_2(ConfigResponse response, Version dataParsedFrom)
        {
            // The shared 1.1 fields are filled first, and the 1.2 fields are read on top of them.
            InitFrom1_1(response, dataParsedFrom);

            ProductType = ConvertType(response.ProductType);
            Name = response.Name;
            AppName = response.AppName;
            InstanceName = response.InstanceName;
            SupportsRedundancy = response.SupportsRedundancy;
        }
        #endregion

        /// <summary>
        /// Maps the transport product type to the model enum case by case. Null stays null, and any
        /// value not listed becomes Unknown instead of throwing.
        /// </summary>
        internal static ProductType? ConvertType(GALVETIX.Health.Transport.Network.Messages.Config.ProductType? type)
        {
            switch (type)
            {
                case null:
                    return null;
                case GALVETIX.Health.Transport.Network.Messages.Config.ProductType.Unknown:
                    return GALVETIX.Health.Model.Config.ProductType.Unknown;
                case GALVETIX.Health.Transport.Network.Messages.Config.ProductType.Server:
                    return GALVETIX.Health.Model.Config.ProductType.Server;
                case GALVETIX.Health.Transport.Network.Messages.Config.ProductType.Agent:
                    return GALVETIX.Health.Model.Config.ProductType.Agent;
                case GALVETIX.Health.Transport.Network.Messages.Config.ProductType.Watch:
                    return GALVETIX.Health.Model.Config.ProductType.Watch;
                default:
                    return GALVETIX.Health.Model.Config.ProductType.Unknown;
            }
        }

        #region Tostring

        public override string ToString()
        {
            var sb = new StringBuilder();
            // A null list shows a count of 0 here instead of throwing.
            sb.AppendLine($"MinVersion: {MinSupportedVersion} MaxVersion: {MaxSupportedVersion} Build: {BuildVersion} Name: '{Name}' AppName: '{AppName}' Instance: '{InstanceName}' System count: {Systems?.Count ?? 0} Agents count: {RemoteAgents?.Count ?? 0}");

            if (Systems != null)
                for (int i = 0; i < Systems.Count; i++)
                    sb.AppendLine($" {i}: {Systems[i]}");

            if (RemoteAgents != null)
                for (int i = 0; i < RemoteAgents.Count; i++)
                    sb.AppendLine($" {i}: {RemoteAgents[i]}");

            // A null ProductType prints "Product type unknown" in place of a value.
            sb.AppendLine(this.ProductType.HasValue ? $"Product type: {this.ProductType.Value}" : "Product type unknown");
            sb.AppendLine($"Supports redundancy: {SupportsRedundancy}");

            return sb.ToString();
        }

        #endregion
    }
}
