/*
 * Carries two lists of (Tg, Alias) pairs, Radios and Groups, and encodes them for protocol 1.3 and
 * 1.4, which share one layout; earlier versions throw NotImplementedException. Each list is
 * written as a presence flag, then an int32 count, then each pair as an int32 Tg and a
 * length-prefixed string Alias, with Radios first and Groups second. ParseV1_3 reads them back in
 * the same order through ReadCount, which rejects implausible counts before a list is allocated.
 * OnDump prints both lists for diagnostics.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GALVETIX.Health.Transport.Network.Messages
{
    public class AliasResponse : HealthMessage
    {
        /// <summary>
        /// A null list and an empty list encode differently: null writes only a false flag, while
        /// empty writes a true flag and a count of 0. Parsing reproduces that distinction.
        /// </summary>
        public List<(int Tg, string Alias)> Radios;
        public List<(int Tg, string Alias)> Groups;
        public override CommandEnum Command => CommandEnum.AliasResponse;

        public AliasResponse() { }

        public AliasResponse(byte[] commandData) : base(commandData) { }

        public AliasResponse(GALVETIX.Health.Model.Aliases aliases)
        {
            Radios = aliases.Radios;
            Groups = aliases.Groups;
        }

        protected override void RenderV1_0(BinaryWriter bw)
        {
            throw new NotImplementedException("Alias response not supported in v1.0");
        }

        protected override void RenderV1_1(BinaryWriter bw)
        {
            throw new NotImplementedException("Alias response not supported in v1.1");
        }

        protected override void RenderV1_2(BinaryWriter bw)
        {
            throw new NotImplementedException("Alias response not supported in v1.2");
        }

        /// <summary>
        /// Example: Radios holding one pair (5, "A") and a null Groups give a 12-byte body. That is
        /// a true flag (1), the count (4), the Tg (4), the length prefix plus one UTF-8 byte (2),
        /// and the false flag for Groups (1).
        /// </summary>
        protected override void RenderV1_3(BinaryWriter bw)
        {
            bw.Write(Radios != null);
            if (Radios != null)
            {
                bw.Write(Radios.Count);
                foreach (var radio in Radios)
                {
                    bw.Write(radio.Tg);
                    bw.Write(radio.Alias);
                }
            }
            bw.Write(Groups != null);
            if (Groups != null)
            {
                bw.Write(Groups.Count);
                foreach (var group in Groups)
                {
                    bw.Write(group.Tg);
                    bw.Write(group.Alias);
                }
            }
        }

        protected override void RenderV1_4(BinaryWriter bw)
        {
            RenderV1_3(bw);
        }

        protected override void ParseV1_0(BinaryReader br)
        {
            throw new NotImplementedException("Alias response not supported in v1.0");
        }

        protected override void ParseV1_1(BinaryReader br)
        {
            throw new NotImplementedException("Alias response not supported in v1.1");
        }

        protected override void ParseV1_2(BinaryReader br)
        {
            throw new NotImplementedException("Alias response not supported in v1.2");
        }

        protected override void ParseV1_3(BinaryReader br)
        {
            // Fields are read in the order RenderV1_3 wrote them, and a false flag leaves that
            // list null.
            if (br.ReadBoolean())
            {
                int count = ReadCount(br);
                Radios = new List<(int Tg, string Alias)>(count);
                for (int i = 0; i < count; i++)
                {
                    Radios.Add((br.ReadInt32(), br.ReadString()));
                }
            }
            if (br.ReadBoolean())
            {
                int count = ReadCount(br);
                Groups = new List<(int Tg, string Alias)>(count);
                for (int i = 0; i < count; i++)
                {
                    Groups.Add((br.ReadInt32(), br.ReadString()));
                }
            }
        }

        protected override void ParseV1_4(BinaryReader br)
        {
            ParseV1_3(br);
        }

        /// <summary>
        /// Bounds the count by the bytes left in the stream, since every entry needs at least five
        /// bytes: four for Tg and one for the string length. A corrupt count such as 2,000,000,000
        /// in a short buffer is therefore rejected with InvalidDataException instead of sizing a
        /// huge list. Zero is allowed.
        /// </summary>
        private static int ReadCount(BinaryReader br)
        {
            int count = br.ReadInt32();
            if (count < 0 || count > br.BaseStream.Length - br.BaseStream.Position)
            {
                throw new InvalidDataException($"Invalid alias count {count}");
            }
            return count;
        }

        protected override void OnDump(StringBuilder sb, int indent = 0)
        {
            base.OnDump(sb, indent);
            var strInd = GetIndent(indent);

            sb.AppendLine($"{strInd}Radios: {Radios?.Count}");
            if (Radios != null)
            {
                foreach (var item in Radios)
                {
                    sb.AppendLine($"{strInd} {item.Tg} - {item.Alias}");
                }
            }
            sb.AppendLine($"{strInd}Groups: {Groups?.Count}");
            if (Groups != null)
            {
                foreach (var item in Groups)
                {
                    sb.AppendLine($"{strInd} {item.Tg} - {item.Alias}");
                }
            }
        }
    }
}
