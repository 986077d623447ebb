namespace GALVETIX.Watch.Objects.Rest.Data.Parts
{
    /// <summary>
    /// Numbers are part of the wire contract, so new icons must take new values.
    /// </summary>
    public enum IconType
    {
        Unset = 0,
        Folder = 1,
        User = 2,
        Admin = 3,
        Mobile = 4,
        Watch = 5,  // server
        CapMax = 6,
        Server = 7,  //server
        Gateway = 8,
        Site = 9,
        Slot = 10,
        Xrt = 11,
        Swift = 12,
        Xrc = 13,
        RepeaterVirtual = 14,
        PeerWatch = 15,
        PeerEnterprise = 16,
        WatchPM = 17,
        EnterprisePM = 18,
        Dsr = 19, //Digital Satellite Receiver
        Dvr = 20, //Digital Voting Repeater
        Agent = 21,
        Repeater = 22,
        RepeaterGaldezo = 23,
        RepeaterCpss = 24,
        RepeaterCpms = 25,
        RepeaterErdm = 26,
    }
}
