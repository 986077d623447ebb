/*
 * Holds the identity, name and in-use flag that config model items share, set either directly or
 * copied from a transport message. The message constructor copies these fields only for protocol
 * versions 1.1 to 1.4.
 */
using System;
using GALVETIX.Health.Transport.Network.Messages.Config;

namespace GALVETIX.Health.Model.Config
{
    public class BaseConfigItem
    {
        public BaseConfigItem(Guid guid, string name, bool used)
        {
            Guid = guid;
            Name = name;
            Used = used;
        }

        public Guid Guid;
        public string Name;
        public bool Used;

        protected BaseConfigItem() { }

        protected BaseConfigItem(Transport.Network.Messages.Config.BaseConfigItem bci, Version dataParsedFrom)
        {
            // Any major other than 1, or a minor outside 1 to 4, returns with Guid empty, Name
            // null and Used false, and raises no error.
            if (dataParsedFrom.Major == 1)
                switch (dataParsedFrom.Minor)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        Guid = bci.Guid;
                        Name = bci.Name;
                        Used = bci.Used;
                        break;
                    default:
                        return;
                }
        }

        public override string ToString() => $"{Name} ({Guid}) Used({Used})";
    }
}
