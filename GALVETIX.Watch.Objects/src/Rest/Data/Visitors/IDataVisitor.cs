/*
 * Declares a visitor with one Visit overload per concrete data or key class, plus VisitData for
 * any IData; data objects reach it through IData.Accept.
 */
namespace GALVETIX.Watch.Objects.Rest.Data.Visitors
{
    /// <summary>
    /// Adding a data class needs a new Visit overload here, and every visitor must implement it.
    /// </summary>
    public interface IDataVisitor
    {
        /// <summary>
        /// C# picks overloads by compile-time type, so an argument typed only as IData lands here,
        /// not on a specific Visit.
        /// </summary>
        void VisitData(IData obj);
        void Visit(CapMax obj);
        void Visit(CapMaxElement obj);
        void Visit(CapMaxRfSite obj);
        void Visit(Folder obj);
        void Visit(MototrboPeer obj);
        void Visit(MototrboRepeater obj);
        void Visit(RepeaterSlot obj);
        void Visit(RoIPSwiftAgent obj);
        void Visit(RootObject obj);
        void Visit(ServerWatch obj);
        void Visit(SiteLE obj);
        void Visit(SystemGeneric obj);
        void Visit(UserDto obj);
        void Visit(DataEmpty obj);
        void Visit(RepeaterVirtual obj);
        void Visit(WatchPM obj);
        void Visit(EnterprisePM obj);
        void Visit(KeyEmpty obj);
        void Visit(KeySystem obj);
        void Visit(KeyUser obj);
        void Visit(KeyFolder obj);
        void Visit(KeyPeer obj);
        void Visit(KeyRoot obj);
        void Visit(KeyServer obj);
        /// <summary>
        /// KeyServerOld has its own overload beside KeyServer, so every visitor must handle both.
        /// </summary>
        void Visit(KeyServerOld obj);
        void Visit(KeySite obj);
        void Visit(KeyCapMaxElement obj);
        void Visit(KeySlot obj);
        void Visit(KeyRoipGatewaySwift obj);
        void Visit(KeyGuid obj);
    }
}
