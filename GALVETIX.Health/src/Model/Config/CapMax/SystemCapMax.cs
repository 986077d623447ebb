using System;
using System.Collections.Generic;
using System.Linq;

namespace GALVETIX.Health.Model.Config.CapMax
{
    /// <summary>
    /// CapMax system with its trunk controllers and data and voice gateways.
    /// </summary>
    public class SystemCapMax : System
    {
        public List<TC> TCs;
        public List<DataGW> DataGws;
        public List<VoiceGW> VoiceGws;

        /// <summary>
        /// Versions 1.1 to 1.4 copy the lists; a list the message does not hold stays null.
        /// </summary>
        public SystemCapMax(Transport.Network.Messages.Config.CapMax.SystemCapMax sys, Version dataParsedFrom) : base(sys, dataParsedFrom)
        {
            if (dataParsedFrom.Major == 1)
                switch (dataParsedFrom.Minor)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        TCs = sys.TCs?.Select(x => new TC(x)).ToList();
                        DataGws = sys.DataGws?.Select(x => new DataGW(x)).ToList();
                        VoiceGws = sys.VoiceGws?.Select(x => new VoiceGW(x)).ToList();
                        break;
                    default:
                        return;
                }
        }
    }
}
