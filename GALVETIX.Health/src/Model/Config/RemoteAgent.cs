/*
 * Models a remote agent endpoint: an address, a port and an optional list of redundant agents, on
 * top of the base identity fields. The message constructor copies these fields for versions 1.1 to
 * 1.4. It converts each redundant entry recursively using the same version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Health.Transport.Network.Messages.Config;

namespace GALVETIX.Health.Model.Config
{
    public class RemoteAgent : BaseConfigItem
    {
        public string Address;
        public int Port;
        public List<RemoteAgent> Redundant;

        public RemoteAgent(GALVETIX.Health.Transport.Network.Messages.Config.RemoteAgent agent, Version dataParsedFrom)
            : base(agent, dataParsedFrom)
        {
            if (dataParsedFrom.Major == 1)
                switch (dataParsedFrom.Minor)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        Address = agent.Address;
                        Port = agent.Port;
                        // Follows nested Redundant lists to any depth. A null list stays null
                        // instead of becoming empty.
                        Redundant = agent.Redundant?.Select(x => new RemoteAgent(x, dataParsedFrom)).ToList();
                        break;
                    default:
                        return;
                }
        }

        public RemoteAgent(Guid id, string name, bool used, string address, int port, List<RemoteAgent> red) :
            base(guid: id, name: name, used: used)
        {
            Address = address;
            Port = port;
            Redundant = red;
        }

        /// <summary>
        /// Only this agent's own endpoint is printed; its redundant agents are left out.
        /// </summary>
        public override string ToString() => $"{base.ToString()} {Address}:{Port}";
    }
}
