/*
 * Base for versioned health messages. Render writes the protocol version as two int32 values
 * (major, minor) and then dispatches to the subclass's RenderV1_x hook; Parse reads that header
 * back and dispatches to the matching ParseV1_x hook. Each subclass therefore only supplies
 * per-version body layouts. Only major 1 with minors 0 through 4 is recognised, and anything else
 * throws ArgumentException. The static Parse maps a received NetworkCommand to its concrete
 * message type by command code, and Dump with OnDump gives a text view for logs.
 */
using System;
using System.IO;
using System.Text;

namespace GALVETIX.Health.Transport.Network.Messages
{
    public abstract class HealthMessage
    {
        public abstract CommandEnum Command { get; }

        protected abstract void RenderV1_0(BinaryWriter bw);
        protected abstract void RenderV1_1(BinaryWriter bw);
        protected abstract void RenderV1_2(BinaryWriter bw);
        protected abstract void RenderV1_3(BinaryWriter bw);
        protected abstract void RenderV1_4(BinaryWriter bw);

        protected abstract void ParseV1_0(BinaryReader br);
        protected abstract void ParseV1_1(BinaryReader br);
        protected abstract void ParseV1_2(BinaryReader br);
        protected abstract void ParseV1_3(BinaryReader br);
        protected abstract void ParseV1_4(BinaryReader br);


        /// <summary>
        /// Parse sets this from the header before the body is read. It stays null for messages
        /// built in code rather than parsed.
        /// </summary>
        public Version ParsedFrom { get; private set; }

        public HealthMessage() { }
        /// <summary>
        /// Subclasses pass received bytes here, so parsing runs before the subclass constructor
        /// body, and any exception from a hook surfaces from the constructor.
        /// </summary>
        protected HealthMessage(byte[] data)
        {
            Parse(data);
        }

        /// <summary>
        /// Example: a target of 1.3 writes 01 00 00 00 03 00 00 00 (BinaryWriter is little-endian),
        /// then RenderV1_3 appends the body. A Build or Revision on targetVersion is not written.
        /// </summary>
        public byte[] Render(Version targetVersion)
        {
            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms))
            {
                bw.Write(targetVersion.Major);
                bw.Write(targetVersion.Minor);

                // When a version is unsupported, the header is already in the stream at the point
                // of the throw, but no array is returned.
                if (targetVersion.Major == 1)
                {
                    switch (targetVersion.Minor)
                    {
                        case 0:
                            RenderV1_0(bw);
                            break;
                        case 1:
                            RenderV1_1(bw);
                            break;
                        case 2:
                            RenderV1_2(bw);
                            break;
                        case 3:
                            RenderV1_3(bw);
                            break;
                        case 4:
                            RenderV1_4(bw);
                            break;
                        default:
                            throw new ArgumentException($"Serialization of version {targetVersion} not supported for {Command}");
                    }
                }
                else
                {
                    throw new ArgumentException($"Serialization of version {targetVersion} not supported for {Command}");
                }
                return ms.ToArray();
            }
        }

        public void Parse(byte[] data)
        {
            using (var ms = new MemoryStream(data))
            using (var br = new BinaryReader(ms))
            {

                // The header must match Render: two int32 values, major then minor. A buffer under
                // eight bytes throws EndOfStreamException.
                var ver = new Version(br.ReadInt32(), br.ReadInt32());
                ParsedFrom = ver;
                if (ver.Major == 1)
                {
                    switch (ver.Minor)
                    {
                        case 0:
                            ParseV1_0(br);
                            break;
                        case 1:
                            ParseV1_1(br);
                            break;
                        case 2:
                            ParseV1_2(br);
                            break;
                        case 3:
                            ParseV1_3(br);
                            break;
                        case 4:
                            ParseV1_4(br);
                            break;
                        default:
                            throw new ArgumentException($"Deserialization of minor version {ver} not supported for {Command}");
                    }
                }
                else
                {
                    throw new ArgumentException($"Deserialization of major version {ver} not supported for {Command}");
                }
            }
        }

        /// <summary>
        /// Requires every bit of HealthFlag to be set in the command code, as HasFlag does. It then
        /// constructs the matching type from the raw data, which parses it at once through the
        /// byte[] constructor. Codes outside the switch throw ArgumentOutOfRangeException.
        /// </summary>
        public static HealthMessage Parse(NetworkCommand command)
        {
            if(!command.Command.HasFlag(CommandEnum.HealthFlag))
            {
                throw new ArgumentException();
            }

            switch (command.Command)
            {
                case CommandEnum.SubscribeHealthDataRequest:
                    return new Subscriptions.HealthData.SubscribeHealthDataRequest(command.Data);
                case CommandEnum.EventHealthData:
                    return new Subscriptions.HealthData.EventHealthData(command.Data);
                case CommandEnum.SubscribeLocationRequest:
                    return new Subscriptions.Location.SubscribeLocationRequest(command.Data);
                case CommandEnum.SubscribeRedundancy:
                    return new Subscriptions.Redundancy.SubscribeRedundancyRequest(command.Data);
                case CommandEnum.Location:
                    return new Subscriptions.Location.Location(command.Data);
                case CommandEnum.Redundancy:
                    return new Subscriptions.Redundancy.EventRedundancy(command.Data);
                case CommandEnum.ConfigRequest:
                    return new Config.ConfigRequest(command.Data);
                case CommandEnum.ConfigResponse:
                    return new Config.ConfigResponse(command.Data);
                case CommandEnum.RedundancyConfigRequest:
                    return new Config.RedundancyConfigRequest(command.Data);
                case CommandEnum.RedundancyConfigResponse:
                    return new Config.RedundancyConfigResponse(command.Data);
                case CommandEnum.AliasRequest:
                    return new AliasRequest(command.Data);
                case CommandEnum.ServerError:
                    return new ServerError(command.Data);
                case CommandEnum.AliasResponse:
                    return new AliasResponse(command.Data);
                default:
                    throw new ArgumentOutOfRangeException($"{command.Command:X}");
            }
        }


        /// <summary>
        /// Render a string message.
        /// </summary>
        /// <returns>A string with the complete message content.</returns>
        public string Dump(int indent = 0)
        {
            // Writes the type name, command and ParsedFrom at the given indent, then lets OnDump
            // add subclass fields one level deeper. An unparsed message prints an empty
            // ParsedFrom.
            var sb = new System.Text.StringBuilder();
            var strIndent = GetIndent(indent);

            sb.AppendLine($"{strIndent}{GetType().Name}");
            
            sb.AppendLine($"{strIndent}Command: {Command}");
            sb.AppendLine($"{strIndent}ParsedFrom: {ParsedFrom}");

            OnDump(sb, indent + 1);

            return sb.ToString();
        }

        /// <summary>
        /// Empty hook; overrides call it first and then append their own lines using
        /// GetIndent(indent).
        /// </summary>
        protected virtual void OnDump(StringBuilder sb, int indent = 0)
        {

        }

        /// <summary>
        /// Indentation is one space per level, so an indent of 2 yields two spaces.
        /// </summary>
        protected string GetIndent(int indent)
        {
            return new string(' ', indent);
        }
    }
}
