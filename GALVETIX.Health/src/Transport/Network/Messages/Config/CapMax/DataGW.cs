/*
 * Carries one CapMax data gateway entry on the wire. It is copied field by field from the model
 * object and written or read in one fixed layout, which both CapMax message versions use.
 */
using System.IO;
using ModelDataGW = GALVETIX.Health.Model.Config.CapMax.DataGW;

namespace GALVETIX.Health.Transport.Network.Messages.Config.CapMax;

public class DataGW
{
    public string Name;
    public string HostName;
    public int Port;
    public bool Used;

    private DataGW()
    {
    }

    public DataGW(ModelDataGW dataGw)
    {
        this.Name = dataGw.Name;
        this.HostName = dataGw.HostName;
        this.Port = dataGw.Port;
        this.Used = dataGw.Used;
    }

    public void RenderV1_0(BinaryWriter bw)
    {
        // Each string is preceded by a presence flag, so a null survives the round trip. ParseV1_0
        // reads the fields in this same order.
        bw.Write(this.Name != null);
        if (this.Name != null)
            bw.Write(this.Name);
        bw.Write(this.HostName != null);
        if (this.HostName != null)
            bw.Write(this.HostName);
        bw.Write(this.Port);
        bw.Write(this.Used);
    }

    public static DataGW ParseV1_0(BinaryReader br)
    {
        DataGW dataGw = new DataGW();
        if (br.ReadBoolean())
            dataGw.Name = br.ReadString();
        if (br.ReadBoolean())
            dataGw.HostName = br.ReadString();
        dataGw.Port = br.ReadInt32();
        dataGw.Used = br.ReadBoolean();
        return dataGw;
    }
}
