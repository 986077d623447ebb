/*
 * A System subclass that adds a host name, port, optional radio id and redundant agents. The
 * message constructor first runs the System and BaseConfigItem copies, then copies its own fields
 * for versions 1.1 to 1.4. Redundant entries are converted recursively with the same version, and
 * ToString is inherited from System.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Health.Transport.Network.Messages.Config;

namespace GALVETIX.Health.Model.Config
{
    public class SwiftAgent : System
    {
        public string HostName;
        public int Port;
        public int? RadioId;
        public List<SwiftAgent> Redundant;

        /// <summary>
        /// RadioId takes a non-nullable int here, so this path always sets a value.
        /// </summary>
        public SwiftAgent(Guid guid, string name, SystemType type, bool used, string hostName,
            int port, int radioId, List<SwiftAgent> red) :
                base(guid: guid, name: name, type: type, used: used)
        {
            HostName = hostName;
            Port = port;
            RadioId = radioId;
            Redundant = red;
        }

        public SwiftAgent(Transport.Network.Messages.Config.SwiftAgent agent, Version dataParsedFrom) : base(agent, dataParsedFrom)
        {
            // For an unsupported version RadioId and Redundant stay null, HostName stays null and
            // Port stays 0.
            if (dataParsedFrom.Major == 1)
                switch (dataParsedFrom.Minor)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        HostName = agent.HostName;
                        Port = agent.Port;
                        RadioId = agent.RadioId;
                        // A null Redundant list stays null; each nested agent is converted with
                        // its own Redundant list in turn.
                        Redundant = agent.Redundant?.Select(x => new SwiftAgent(x, dataParsedFrom)).ToList();
                        break;
                    default:
                        return;
                }
        }
    }
}
