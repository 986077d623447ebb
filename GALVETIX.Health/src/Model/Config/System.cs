/*
 * Abstract base for config systems, adding a SystemType to the identity fields. The message
 * constructor converts the transport type for versions 1.1 to 1.4. Its switch has no default
 * branch, so any other version leaves Type at the enum's default value. SwiftAgent and the other
 * subclasses build on both constructors.
 */
using System;
using GALVETIX.Health.Transport.Network.Messages.Config;

namespace GALVETIX.Health.Model.Config
{
    public abstract class System : BaseConfigItem
    {
        public SystemType Type;

        protected System(Guid guid, string name, SystemType type, bool used)
            : base(guid, name, used)
        {
            Type = type;
        }

        protected System(GALVETIX.Health.Transport.Network.Messages.Config.System sys, Version parsedFrom)
            : base(sys, parsedFrom)
        {
            if (parsedFrom.Major == 1)
                switch (parsedFrom.Minor)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        // The conversion runs after the base constructor has already copied Guid,
                        // Name and Used.
                        Type = ConvertType(sys.Type);
                        break;
                }
        }

        /// <summary>
        /// Maps each transport value to the model value of the same name. Unknown, and any value
        /// not listed, both become Unknown instead of throwing.
        /// </summary>
        private SystemType ConvertType(GALVETIX.Health.Transport.Network.Messages.Config.SystemType sysType)
        {
            switch (sysType)
            {
                case GALVETIX.Health.Transport.Network.Messages.Config.SystemType.GALDEZO:
                    return SystemType.GALDEZO;
                case GALVETIX.Health.Transport.Network.Messages.Config.SystemType.CP:
                    return SystemType.CP;
                case GALVETIX.Health.Transport.Network.Messages.Config.SystemType.LCP:
                    return SystemType.LCP;
                case GALVETIX.Health.Transport.Network.Messages.Config.SystemType.ERDM:
                    return SystemType.ERDM;
                case GALVETIX.Health.Transport.Network.Messages.Config.SystemType.CapMax:
                    return SystemType.CapMax;
                case GALVETIX.Health.Transport.Network.Messages.Config.SystemType.Swift:
                    return SystemType.Swift;
                case GALVETIX.Health.Transport.Network.Messages.Config.SystemType.Unknown:
                default:
                    return SystemType.Unknown;
            }
        }

        /// <summary>
        /// Appends the type to the base text, for example "Main (guid) Used(True) Swift".
        /// SwiftAgent does not override this method.
        /// </summary>
        public override string ToString() => $"{base.ToString()} {Type}";
    }
}
