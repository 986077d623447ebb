/*
 * Extends the configuration item with a server number, a host name and a port for protocol v1.2
 * and later. RenderV1_2 writes the base prefix, an Int32 Number, a presence byte with the host
 * name, and an Int32 Port. The static ParseV1_2 reads the same fields in the same order into a new
 * instance.
 */
using System;
using System.IO;
using GALVETIX.Health.Model.Config;

namespace GALVETIX.Health.Transport.Network.Messages.Config
{
    public class MainServerInfo: BaseConfigItem
    {
        public int Number;

        public string Hostname;

        public int Port;

        protected MainServerInfo()
        {
        }

        public MainServerInfo(Model.Config.MainServerInfo msi): base(msi)
        {
            Number = msi.Number;

            Hostname = msi.Hostname;

            Port = msi.Port;
        }

        /// <summary>
        /// Base RenderV1_4 calls this override, so RenderV1_4 on a MainServerInfo throws as well;
        /// the response message calls RenderV1_2 directly.
        /// </summary>
        public override void RenderV1_0(BinaryWriter bw)
        {
            throw new NotImplementedException("MainServerInfo not supported in v1.0");
        }
        public void RenderV1_2(BinaryWriter bw)
        {

            base.RenderV1_0(bw);

            bw.Write(Number);

            bw.Write(Hostname != null);

            if (Hostname != null)
            {
                bw.Write(Hostname);
            }
            
            bw.Write(Port);
        }

        public static MainServerInfo ParseV1_2(BinaryReader br)
        {
            var mi = new MainServerInfo();

            mi.ParseV1_0(br);

            mi.Number = br.ReadInt32();



            if (br.ReadBoolean())
            {
                mi.Hostname = br.ReadString();
            }

            mi.Port = br.ReadInt32();
            
            return mi;
        }
    }
}
