/*
 * Wraps a Folder record as a monitoring object; its icon is taken once at construction, later
 * updates refresh only the name, and a disconnect removes the folder's data from the network.
 */
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Common {
    public class FolderObject : MonitoringObject {
        private readonly Folder m_data;

        /// <summary>
        /// The state is seeded with the folder name; IconType is read here only and never refreshed
        /// by OnDataChanging.
        /// </summary>
        public FolderObject(Folder data, MonitoringNetwork network) : base(data, new StateInfo(data.Name), network) {
            m_data = data;
            IconType = data.IconType;
        }

        public override void OnDataChanging(IData newData) {
            base.OnDataChanging(newData);

            if(newData is Folder dto) {
                Name = dto.Name;
            }
        }

        public override void OnDisconnect() {
            base.OnDisconnect();
            // Removal runs after the base disconnect logic, taking this folder's data out of the
            // owning network.
            Network.Remove(Data);
        }

        public override void Accept(System.Func<IMonObjectVisitor> factory) => factory().Visit(this);
    }
}
