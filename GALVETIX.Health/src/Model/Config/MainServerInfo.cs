/*
 * Describes one main server by its number, hostname and port, on top of the base identity fields.
 * The message constructor lets the base copy Guid, Name and Used first, then copies its own fields
 * only for versions 1.2 to 1.4. As a result, 1.1 data fills only the base part.
 */
using GALVETIX.Health.Transport.Network.Messages.Config;
using System;

namespace GALVETIX.Health.Model.Config
{
    public class MainServerInfo : BaseConfigItem
    {
        public int Number { get; set; }

        public string Hostname { get; set; }

        public int Port { get; set; }

        public MainServerInfo() { }

        public MainServerInfo(Transport.Network.Messages.Config.MainServerInfo msi, Version dataParsedFrom) :
            base(msi, dataParsedFrom)
        {
            if (dataParsedFrom.Major == 1)
                switch (dataParsedFrom.Minor)
                {
                    case 2:
                    case 3:
                    case 4:
                        Number = msi.Number;
                        Hostname = msi.Hostname;
                        Port = msi.Port;
                        break;
                    default:
                        return;
                }
        }

        /// <summary>
        /// Passes a null name to the base. ToString therefore begins with a space before the Guid
        /// in parentheses.
        /// </summary>
        public MainServerInfo(Guid id, bool used, int number, string hostName, int port) :
            base(guid: id, name: null, used: used)
        {
            Number = number;
            Hostname = hostName;
            Port = port;
        }

        public override string ToString() => $"{base.ToString()} {Hostname}:{Port}";
    }
}
