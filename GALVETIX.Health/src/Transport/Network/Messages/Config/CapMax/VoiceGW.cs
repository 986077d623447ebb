using System.IO;

namespace GALVETIX.Health.Transport.Network.Messages.Config.CapMax
{
    /// <summary>
    /// Wire copy of a voice gateway entry; each field is a presence flag and then the value only
    /// when present.
    /// </summary>
    public class VoiceGW
    {
        public string Name;
        public string HostName;
        public int? Port;
        public bool? Used;

        /// <summary>
        /// Used only by the Parse methods, which fill the fields from the stream.
        /// </summary>
        VoiceGW()
        {

        }
        public VoiceGW(Model.Config.CapMax.VoiceGW voiceGw)
        {

            this.Name = voiceGw.Name;
            this.HostName = voiceGw.HostName;
            this.Port = voiceGw.Port;
            this.Used = voiceGw.Used;

        }

        // To ensure binary compatibility with C# client, this must be changed to last version in parallel with client.
        public void RenderV1_0(BinaryWriter bw)
        {
            // The flag comes before the value; ParseV1_0 reads in exactly this order, so the two
            // methods must change together.
            bw.Write(this.Name != null);
            if (this.Name != null)
            {
                bw.Write(this.Name);
            }

            bw.Write(this.HostName != null);
            if (this.HostName != null)
            {
                bw.Write(this.HostName);
            }

        }

        // To ensure binary compatibility with C# client, this must be changed to last version in parallel with client.
        public void RenderV1_4(BinaryWriter bw)
        {
            // The V1_4 layout is the V1_0 layout with Port and Used appended; older readers stop
            // after HostName.
            RenderV1_0(bw);

            bw.Write(this.Port.HasValue);
            if (this.Port.HasValue)
            {
                // Port is written as a 4-byte Int32, matching ReadInt32 in ParseV1_4.
                bw.Write(this.Port.Value);
            }

            bw.Write(this.Used.HasValue);
            if (this.Used.HasValue)
            {
                bw.Write(this.Used.Value);
            }
        }

        // To ensure binary compatibility with C# client, this must be changed to last version in parallel with client.
        public static VoiceGW ParseV1_0(BinaryReader br)
        {
            VoiceGW ret = new VoiceGW();
            if (br.ReadBoolean())
            {
                ret.Name = br.ReadString();
            }

            if (br.ReadBoolean())
            {
                ret.HostName = br.ReadString();
            }
            return ret;
        }

        // To ensure binary compatibility with C# client, this must be changed to last version in parallel with client.
        public static VoiceGW ParseV1_4(BinaryReader br)
        {
            // The V1_0 prefix is read first, in the same order RenderV1_4 writes it.
            VoiceGW ret = ParseV1_0(br);
            if (br.ReadBoolean())
            {
                ret.Port = br.ReadInt32();
            }

            if (br.ReadBoolean())
            {
                ret.Used = br.ReadBoolean();
            }
            return ret;
        }


    }
}
