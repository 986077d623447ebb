/*
 * Reports three redundancy flags and an optional list of main servers, supported from protocol
 * v1.2; v1.0 and v1.1 throw. The model constructor copies the list into message-level
 * MainServerInfo objects. RenderV1_2 writes the flags, a presence byte, an Int32 count and each
 * server's v1.2 form, and ParseV1_2 reads them back through MainServerInfo.ParseV1_2. Versions 1.3
 * and 1.4 delegate to v1.2, so all three share one layout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GALVETIX.Health.Model.Config;

namespace  GALVETIX.Health.Transport.Network.Messages.Config
{
    public class RedundancyConfigResponse : HealthMessage
    {
        public bool IsRedundant;

        public bool IsActive;
        
        public bool IsWorking;

        public List<MainServerInfo> MainServers;


        public override CommandEnum Command => CommandEnum.RedundancyConfigResponse;

        public RedundancyConfigResponse()
        {
        }

        public RedundancyConfigResponse(byte[] commandData): base(commandData)
        {
        }

        public RedundancyConfigResponse(Model.Config.RedundancyConfig cfg)
        {
            IsRedundant = cfg.IsRedundant;
            IsActive = cfg.IsActive;
            IsWorking = cfg.IsWorking;

            // A null model list stays null here, and RenderV1_2 sends it as a false presence byte.
            if (cfg.MainServers != null)
            {
                MainServers = new List<MainServerInfo>(cfg.MainServers.Count);

                foreach (var msi in cfg.MainServers)
                {
                    MainServers.Add(new MainServerInfo(msi));
                }
            }
        }

        protected override void RenderV1_0(BinaryWriter bw)
        {
            throw new NotImplementedException("Redundancy config request not supported in v1.0");
        }

        protected override void RenderV1_1(BinaryWriter bw)
        {
            throw new NotImplementedException("Redundancy config request not supported in v1.1");
        }

        protected override void RenderV1_2(BinaryWriter bw)
        {
            bw.Write(IsRedundant);
            bw.Write(IsActive);
            bw.Write(IsWorking);

            // The presence byte keeps null and empty apart: null writes one false byte, while an
            // empty list writes true plus a zero count, and each parses back to the same shape.
            bw.Write(MainServers != null);

            if (MainServers != null)
            {
                bw.Write(MainServers.Count);


                foreach (var msi in MainServers)
                {
                    // RenderV1_4 on an item would throw, since it reaches the item's RenderV1_0
                    // override, so each item is written with RenderV1_2.
                    msi.RenderV1_2(bw);
                }
            }
        }

        protected override void RenderV1_3(BinaryWriter bw)
        {
            RenderV1_2(bw);
        }

        protected override void RenderV1_4(BinaryWriter bw)
        {
            RenderV1_3(bw);
        }

        protected override void ParseV1_0(BinaryReader br)
        {
            throw new NotImplementedException("Redundancy config request not supported in v1.0");
        }
        protected override void ParseV1_1(BinaryReader br)
        {
            throw new NotImplementedException("Redundancy config request not supported in v1.1");
        }

        protected override void ParseV1_2(BinaryReader br)
        {
            IsRedundant = br.ReadBoolean();
            IsActive = br.ReadBoolean();
            IsWorking = br.ReadBoolean();

            if (br.ReadBoolean())
            {
                var count = br.ReadInt32();

                // A negative count is rejected before the list is built; zero yields an empty
                // list.
                if (count < 0)
                {
                    throw new InvalidDataException("Invalid MainServers count");
                }

                MainServers = new List<MainServerInfo>();

                for (var i = 0; i < count; i++)
                {
                    MainServers.Add(MainServerInfo.ParseV1_2(br));
                }
            }
        }

        protected override void ParseV1_3(BinaryReader br)
        {
            ParseV1_2(br);
        }

        protected override void ParseV1_4(BinaryReader br)
        {
            ParseV1_3(br);
        }

        protected override void OnDump(global::System.Text.StringBuilder sb, int indent = 0)
        {
            base.OnDump(sb, indent);

            var ind = GetIndent(indent);

            sb.AppendLine($"{ind}IsRedundant: {IsRedundant}");
            sb.AppendLine($"{ind}IsActive: {IsActive}");
            sb.AppendLine($"{ind}IsWorking: {IsWorking}");
            // When MainServers is null the count interpolates as empty text. Each server line uses
            // BaseConfigItem.ToString, so host name and port are not shown.
            sb.AppendLine($"{ind}MainServers: {MainServers?.Count}");

            if (MainServers != null)
            {
                foreach (var msi in MainServers)
                {
                    sb.AppendLine($"{ind} {msi}");
                }
            }
        }
    }
}
