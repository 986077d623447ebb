/*
 * Request for the ObtainAccessToken command. It carries an account address, OAuth client
 * credentials, the provider and the incoming protocol, plus optional incoming-mail settings.
 * Serialize writes the three strings, then both enums as Int32 values, then a presence flag and
 * the settings. Deserialize reads them in the same order.
 */
using System.IO;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Shared.Notifications.Pop3;
using GALVETIX.Shared.Notifications.OAuth;

namespace GALVETIX.Watch.Objects.Commands.Notifications
{
    public class LogInOAuthRequest : RequestBase
    {
        public ConfigEmailIncoming ConfigEmailIncoming { get; set; }

        public ConfigEmail ConfigEmail { get; set; }

        public string Email { get; set; }

        public string ClientId { get; set; }

        public string SecretKey { get; set; }

        public OAuthProviders Provider { get; set; }

        public IncomingEmailProtocol Protocol { get; set; }

        public override CommandEnum Command
        {
            get
            {
                return CommandEnum.ObtainAccessToken;
            }
        }

        public override void Deserialize(BinaryReader reader)
        {
            Email = reader.ReadString();
            ClientId = reader.ReadString();
            SecretKey = reader.ReadString();
            // Enums travel as their underlying integer, so renumbering OAuthProviders or
            // IncomingEmailProtocol members changes what a sent value means.
            Provider = (OAuthProviders)reader.ReadInt32();
            Protocol = (IncomingEmailProtocol)reader.ReadInt32();

            if (reader.ReadBoolean())
            {
                ConfigEmailIncoming = new ConfigEmailIncoming();
                ConfigEmailIncoming.Deserialize(reader);
            }
        }

        public override void Serialize(BinaryWriter writer)
        {
            // Null strings are written as empty, so they arrive as empty strings rather than null.
            writer.Write(Email ?? string.Empty);
            writer.Write(ClientId ?? string.Empty);
            writer.Write(SecretKey ?? string.Empty);
            writer.Write((int)Provider);
            writer.Write((int)Protocol);
            writer.Write(ConfigEmailIncoming != null);
            ConfigEmailIncoming?.Serialize(writer);
        }
    }
}
