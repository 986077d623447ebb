/*
 * Extends the system entry with CapMax transaction controllers, data gateways and voice gateways,
 * built either from the model object or from a stream. Both render methods first write the shared
 * system header and then each list behind a presence flag. The parse methods receive that header
 * already read by System's dispatch on the type field, so they read only the remainder. Version
 * 1.0 carries at most one controller and one data gateway, while version 1.4 writes full counted
 * lists and uses the 1.4 forms of the controller and voice gateway entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ModelCapMax = GALVETIX.Health.Model.Config.CapMax;
using GALVETIX.Health.Transport.Network.Messages.Config.CapMax;

namespace GALVETIX.Health.Transport.Network.Messages.Config.CapMax;

public class SystemCapMax : System
{
    public List<TC> TCs;
    public List<DataGW> DataGws;
    public List<VoiceGW> VoiceGws;

    /// <summary>
    /// Used by the parsers: it copies the guid, name and used flag from the header already read and
    /// sets the type.
    /// </summary>
    protected SystemCapMax(System sys, SystemType type) : base(sys, type)
    {
    }

    /// <summary>
    /// Each model list is converted only when present, so a null list stays null here and renders
    /// as a false flag.
    /// </summary>
    public SystemCapMax(ModelCapMax.SystemCapMax sysCapMax) : base(sysCapMax)
    {
        if (sysCapMax.TCs != null)
            this.TCs = sysCapMax.TCs.Select<GALVETIX.Health.Model.Config.CapMax.TC, TC>(x => new TC(x)).ToList<TC>();
        if (sysCapMax.DataGws != null)
            this.DataGws = sysCapMax.DataGws.Select<ModelCapMax.DataGW, DataGW>(x => new DataGW(x)).ToList<DataGW>();
        if (sysCapMax.VoiceGws == null)
            return;
        this.VoiceGws = sysCapMax.VoiceGws.Select<GALVETIX.Health.Model.Config.CapMax.VoiceGW, VoiceGW>(x => new VoiceGW(x)).ToList<VoiceGW>();
    }

    public override void RenderV1_0(BinaryWriter bw)
    {
        base.RenderV1_0(bw);
        // Only the first controller is written in this layout, so a list of three renders as one
        // entry and parses back as a one-element list. An empty list writes false, the same as
        // null.
        bw.Write(this.TCs != null && this.TCs.Count > 0);
        if (this.TCs != null && this.TCs.Count > 0)
            this.TCs.First().RenderV1_0(bw);
        bw.Write(this.DataGws != null && this.DataGws.Count > 0);
        if (this.DataGws != null && this.DataGws.Count > 0)
            this.DataGws.First().RenderV1_0(bw);
        bw.Write(this.VoiceGws != null);
        if (this.VoiceGws == null)
            return;
        bw.Write(this.VoiceGws.Count);
        foreach (VoiceGW voiceGw in this.VoiceGws)
            voiceGw.RenderV1_0(bw);
    }

    public override void RenderV1_4(BinaryWriter bw)
    {
        // Calls System's RenderV1_0 directly because System.RenderV1_4 forwards to the virtual
        // RenderV1_0, which would come back into this class and emit the 1.0 CapMax body.
        base.RenderV1_0(bw);
        bw.Write(this.TCs != null);
        if (this.TCs != null)
        {
            bw.Write(this.TCs.Count);
            foreach (TC tc in this.TCs)
                tc.RenderV1_4(bw);
        }

        bw.Write(this.DataGws != null);
        if (this.DataGws != null)
        {
            bw.Write(this.DataGws.Count);
            foreach (DataGW dataGw in this.DataGws)
                dataGw.RenderV1_0(bw);
        }

        bw.Write(this.VoiceGws != null);
        if (this.VoiceGws == null)
            return;
        bw.Write(this.VoiceGws.Count);
        foreach (VoiceGW voiceGw in this.VoiceGws)
            voiceGw.RenderV1_4(bw);
    }

    public new static System ParseV1_0(System sys, SystemType type, BinaryReader br)
    {
        SystemCapMax systemCapMax = new SystemCapMax(sys, type);
        if (br.ReadBoolean())
            systemCapMax.TCs = new List<TC>()
            {
        TC.ParseV1_0(br)
            };
        if (br.ReadBoolean())
            systemCapMax.DataGws = new List<DataGW>()
            {
        DataGW.ParseV1_0(br)
            };
        if (br.ReadBoolean())
        {
            int count = br.ReadInt32();
            // A negative count is rejected before any entry is read. A count of zero gives an
            // empty list, not a null one.
            if (count < 0)
                throw new InvalidDataException("Negative item count");
            systemCapMax.VoiceGws = new List<VoiceGW>();
            for (int index = 0; index < count; ++index)
                systemCapMax.VoiceGws.Add(VoiceGW.ParseV1_0(br));
        }

        return systemCapMax;
    }

    public new static System ParseV1_4(System sys, SystemType type, BinaryReader br)
    {
        SystemCapMax systemCapMax = new SystemCapMax(sys, type);
        if (br.ReadBoolean())
        {
            int count = br.ReadInt32();
            if (count < 0)
                throw new InvalidDataException("Negative item count");
            systemCapMax.TCs = new List<TC>();
            for (int index = 0; index < count; ++index)
                systemCapMax.TCs.Add(TC.ParseV1_4(br));
        }

        if (br.ReadBoolean())
        {
            int count = br.ReadInt32();
            if (count < 0)
                throw new InvalidDataException("Negative item count");
            systemCapMax.DataGws = new List<DataGW>();
            for (int index = 0; index < count; ++index)
                systemCapMax.DataGws.Add(DataGW.ParseV1_0(br));
        }

        if (br.ReadBoolean())
        {
            int count = br.ReadInt32();
            if (count < 0)
                throw new InvalidDataException("Negative item count");
            systemCapMax.VoiceGws = new List<VoiceGW>();
            for (int index = 0; index < count; ++index)
                systemCapMax.VoiceGws.Add(VoiceGW.ParseV1_4(br));
        }

        return systemCapMax;
    }
}
