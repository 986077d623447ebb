/*
 * Models a server's redundancy state: whether it is redundant, active and working, plus its main
 * servers. Only versions 1.2 to 1.4 of a RedundancyConfigResponse fill it; any other version
 * leaves the flags false and MainServers null. Each transport main server becomes a MainServerInfo
 * parsed with the same version.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GALVETIX.Health.Transport.Network.Messages.Config;
using MainServerInfo = GALVETIX.Health.Model.Config.MainServerInfo;

namespace GALVETIX.Health.Model.Config
{
    public class RedundancyConfig
    {
        public bool IsRedundant;
        public bool IsActive;
        public bool IsWorking;
        /// <summary>
        /// Stays null unless the response supplies a list. Unlike the lists in Config, it does not
        /// start empty.
        /// </summary>
        public List<MainServerInfo> MainServers;

        public RedundancyConfig() { }

        public RedundancyConfig(RedundancyConfigResponse response, Version dataParsedFrom)
        {
            if (dataParsedFrom.Major == 1)
                switch (dataParsedFrom.Minor)
                {
                    case 2:
                    case 3:
                    case 4:
                        InitFrom1_2(response, dataParsedFrom);
                        break;
                    default:
                        return;
                }
        }

        private void InitFrom1_2(RedundancyConfigResponse response, Version dataParsedFrom)
        {
            IsRedundant = response.IsRedundant;
            IsActive = response.IsActive;
            IsWorking = response.IsWorking;

            if (response.MainServers != null)
            {
                MainServers = new List<MainServerInfo>(response.MainServers.Count);
                foreach (var ms in response.MainServers)
                    MainServers.Add(new MainServerInfo(ms, dataParsedFrom));
            }
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine($"IsRedundant = {IsRedundant}");
            sb.AppendLine($"IsActive = {IsActive}");
            sb.AppendLine($"IsWorking = {IsWorking}");
            // When MainServers is null, the interpolated count is empty, so the line ends right
            // after the colon.
            sb.AppendLine($"MainServers: {MainServers?.Count}");
            // The lifted comparison is false for a null list, so the loop runs only when there is
            // at least one entry.
            if (MainServers?.Count > 0)
                foreach (var ms in MainServers)
                    sb.AppendLine($"{ms}");

            return sb.ToString();
        }
    }
}
