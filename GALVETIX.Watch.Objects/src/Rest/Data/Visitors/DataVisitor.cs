/*
 * Gives the data model a visitor with one virtual Visit overload per concrete item type. Overloads
 * for data items pass the item to VisitData and then keep it in a typed public field. Overloads
 * for key types only pass it to VisitData. Subclasses override single overloads, as
 * ChannelKeyVisitor does to pull ids out of a parent chain, and read the fields after the walk.
 * State lives only in these fields, so reusing one visitor for a second walk mixes in items from
 * the first.
 */
namespace GALVETIX.Watch.Objects.Rest.Data.Visitors
{
    /// <summary>
    /// Base visitor that records the last item seen of each type. Every Visit overload calls
    /// VisitData first and then stores the object in its typed field. Fields for types never
    /// visited stay null.
    /// </summary>
    public class DataVisitor : IDataVisitor
    {
        /// <summary>
        /// These are public fields rather than properties, so a caller reads them directly after a
        /// walk. Each is overwritten by the next visit of its type, and nothing clears them between
        /// walks.
        /// </summary>
        public CapMax CapMax;
        public CapMaxElement CapMaxElement;
        public CapMaxRfSite CapMaxRfSite;
        public Folder Folder;
        /// <summary>
        /// The fields for MototrboPeer, MototrboRepeater and UserDto are named Peer, Repeater and
        /// User rather than after their types.
        /// </summary>
        public MototrboPeer Peer;
        public MototrboRepeater Repeater;
        public RepeaterSlot RepeaterSlot;
        public RoIPSwiftAgent RoIPSwiftAgent;
        public RootObject RootObject;
        public ServerWatch ServerWatch;
        public SiteLE SiteLE;
        public SystemGeneric SystemGeneric;
        public UserDto User;
        /// <summary>
        /// This is set like any other field, so after an empty item is visited it is non-null and
        /// does not show that the walk found real data.
        /// </summary>
        public DataEmpty DataEmpty;
        public RepeaterVirtual RepeaterVirtual;
        public WatchPM WatchPM;
        public EnterprisePM EnterprisePM;
        /// <summary>
        /// Hook that runs for every item type before its typed field is set. Override it to handle
        /// all items alike.
        /// </summary>
        public virtual void VisitData(IData obj)
        {
        }

        #region Visitor Implementation

        /// <summary>
        /// Overrides call base so that VisitData still runs and the typed field is kept.
        /// </summary>
        public virtual void Visit(CapMax obj)
        {
            // VisitData runs before the field is set, so an override of VisitData that reads
            // CapMax sees the previous CapMax, or null on the first visit.
            this.VisitData(obj);
            this.CapMax = obj;
        }

        public virtual void Visit(CapMaxElement obj)
        {
            this.VisitData(obj);
            this.CapMaxElement = obj;
        }

        public virtual void Visit(CapMaxRfSite obj)
        {
            this.VisitData(obj);
            this.CapMaxRfSite = obj;
        }

        public virtual void Visit(Folder obj)
        {
            this.VisitData(obj);
            this.Folder = obj;
        }

        public virtual void Visit(MototrboPeer obj)
        {
            this.VisitData(obj);
            this.Peer = obj;
        }

        public virtual void Visit(MototrboRepeater obj)
        {
            this.VisitData(obj);
            this.Repeater = obj;
        }

        public virtual void Visit(RepeaterSlot obj)
        {
            this.VisitData(obj);
            this.RepeaterSlot = obj;
        }

        public virtual void Visit(RoIPSwiftAgent obj)
        {
            this.VisitData(obj);
            this.RoIPSwiftAgent = obj;
        }

        public virtual void Visit(RootObject obj)
        {
            this.VisitData(obj);
            this.RootObject = obj;
        }

        public virtual void Visit(ServerWatch obj)
        {
            this.VisitData(obj);
            this.ServerWatch = obj;
        }

        public virtual void Visit(SiteLE obj)
        {
            this.VisitData(obj);
            this.SiteLE = obj;
        }

        public virtual void Visit(SystemGeneric obj)
        {
            this.VisitData(obj);
            this.SystemGeneric = obj;
        }

        public virtual void Visit(UserDto obj)
        {
            this.VisitData(obj);
            this.User = obj;
        }

        public virtual void Visit(EnterprisePM obj)
        {
            this.VisitData(obj);
            this.EnterprisePM = obj;
        }

        public virtual void Visit(WatchPM obj)
        {
            this.VisitData(obj);
            this.WatchPM = obj;
        }

        public virtual void Visit(DataEmpty obj)
        {
            this.VisitData(obj);
            this.DataEmpty = obj;
        }

        public virtual void Visit(RepeaterVirtual obj)
        {
            this.VisitData(obj);
            this.RepeaterVirtual = obj;
        }

        public virtual void Visit(KeyEmpty obj)
        {
            // Key types have no field, so after a walk only a VisitData override can tell that one
            // was visited.
            this.VisitData(obj);
        }

        public virtual void Visit(KeySystem obj)
        {
            this.VisitData(obj);
        }

        public virtual void Visit(KeyUser obj)
        {
            this.VisitData(obj);
        }

        public virtual void Visit(KeyFolder obj)
        {
            this.VisitData(obj);
        }

        public virtual void Visit(KeyPeer obj)
        {
            this.VisitData(obj);
        }

        public virtual void Visit(KeyRoot obj)
        {
            this.VisitData(obj);
        }

        public virtual void Visit(KeyServer obj)
        {
            this.VisitData(obj);
        }

        public virtual void Visit(KeyServerOld obj)
        {
            this.VisitData(obj);
        }

        public virtual void Visit(KeySite obj)
        {
            this.VisitData(obj);
        }

        public virtual void Visit(KeyCapMaxElement obj)
        {
            this.VisitData(obj);
        }

        public virtual void Visit(KeySlot obj)
        {
            this.VisitData(obj);
        }

        public virtual void Visit(KeyRoipGatewaySwift obj)
        {
            this.VisitData(obj);
        }

        public virtual void Visit(KeyGuid obj)
        {
            // Like the other key overloads, this does nothing but call VisitData, so overriding
            // VisitData alone covers every key type.
            this.VisitData(obj);
        }

        #endregion
    }
}
