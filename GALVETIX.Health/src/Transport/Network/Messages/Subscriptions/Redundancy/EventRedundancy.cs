/*
 * Reports redundancy state as three flags plus an optional list of main-server entries. It is
 * available from protocol 1.2 onward, with one shared layout for 1.2, 1.3 and 1.4; 1.0 and 1.1
 * throw NotImplementedException. The constructor wraps each model main-server entry in a
 * Config.MainServerInfo. That type's own RenderV1_2 and ParseV1_2 encode each entry, so this class
 * only writes the flags, a presence flag and the count around them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GALVETIX.Health.Transport.Network.Messages.Subscriptions.Redundancy
{
    public class EventRedundancy : HealthMessage
    {
        public bool IsRedundancy;
        public bool IsActive;
        public bool IsWorking;
        public List<Config.MainServerInfo> MainServers;

        public override CommandEnum Command => CommandEnum.Redundancy;

        /// <summary>
        /// A null mainServers leaves MainServers null, which renders as a false presence flag with
        /// no count. An empty list renders as a true flag with a count of 0.
        /// </summary>
        public EventRedundancy(bool isRedundant, bool isActive, bool isWorking, List<Model.Config.MainServerInfo> mainServers)
        {
            IsRedundancy = isRedundant;
            IsActive = isActive;
            IsWorking = isWorking;

            if (mainServers != null)
            {
                MainServers = new List<Config.MainServerInfo>(mainServers.Count);
                foreach (var item in mainServers)
                {
                    MainServers.Add(new Config.MainServerInfo(item));
                }
            }
        }

        public EventRedundancy(byte[] commandData) : base(commandData)
        {
        }

        protected override void RenderV1_0(BinaryWriter bw)
        {
            throw new NotImplementedException("EventRedundancy not supported in v1.0");
        }

        protected override void RenderV1_1(BinaryWriter bw)
        {
            throw new NotImplementedException("EventRedundancy not supported in v1.1");
        }

        /// <summary>
        /// Example: three true flags and an empty list give a body of 1, 1, 1, then 1, then a
        /// four-byte count of 0, eight bytes in all.
        /// </summary>
        protected override void RenderV1_2(BinaryWriter bw)
        {
            bw.Write(IsRedundancy);
            bw.Write(IsActive);
            bw.Write(IsWorking);
            bw.Write(MainServers != null);
            if (MainServers != null)
            {
                bw.Write(MainServers.Count);
                foreach (var server in MainServers)
                {
                    server.RenderV1_2(bw);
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
            throw new NotImplementedException("EventRedundancy not supported in v1.0");
        }

        protected override void ParseV1_1(BinaryReader br)
        {
            throw new NotImplementedException("EventRedundancy not supported in v1.1");
        }

        /// <summary>
        /// Reads the flags in render order; a false presence flag leaves MainServers null.
        /// </summary>
        protected override void ParseV1_2(BinaryReader br)
        {
            IsRedundancy = br.ReadBoolean();
            IsActive = br.ReadBoolean();
            IsWorking = br.ReadBoolean();
            if (br.ReadBoolean())
            {
                var mainServerCount = br.ReadInt32();
                // Rejects a negative count, or one larger than the remaining byte count, with
                // InvalidDataException, so a corrupt value cannot size the list beyond the input.
                // Zero is accepted.
                if (mainServerCount < 0 || mainServerCount > br.BaseStream.Length - br.BaseStream.Position)
                {
                    throw new InvalidDataException($"Invalid main server count {mainServerCount}");
                }
                MainServers = new List<Config.MainServerInfo>(mainServerCount);
                for (int i = 0; i < mainServerCount; i++)
                {
                    MainServers.Add(Config.MainServerInfo.ParseV1_2(br));
                }
            }
        }

        /// <summary>
        /// Versions 1.3 and 1.4 add nothing. A newer field must therefore go into a new version's
        /// hooks and not into ParseV1_2, which all three versions share.
        /// </summary>
        protected override void ParseV1_3(BinaryReader br)
        {
            ParseV1_2(br);
        }

        protected override void ParseV1_4(BinaryReader br)
        {
            ParseV1_3(br);
        }


        /// <summary>
        /// Each entry prints through its ToString, and a null list prints an empty count.
        /// </summary>
        protected override void OnDump(StringBuilder sb, int indent = 0)
        {
            base.OnDump(sb, indent);
            var strInd = GetIndent(indent);

            sb.AppendLine($"{strInd}IsRedundancy: {IsRedundancy}");
            sb.AppendLine($"{strInd}IsActive: {IsActive}");
            sb.AppendLine($"{strInd}IsWorking: {IsWorking}");
            sb.AppendLine($"{strInd}MainServers: {MainServers?.Count}");
            if (MainServers != null)
            {
                foreach (var item in MainServers)
                {
                    sb.AppendLine($"{strInd} {item}");
                }
            }
        }
    }
}
