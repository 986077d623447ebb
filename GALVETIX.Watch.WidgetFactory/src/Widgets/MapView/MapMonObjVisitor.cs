/*
 * Gathers monitoring objects into Objects during a visitor walk. Folders, repeater slots and
 * region holders add nothing. For any other monitoring object, the base visit runs first, and then
 * whatever it left in MonObj is appended if it is not null.
 */
using System.Collections.Generic;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Common;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView
{
    /// <summary>
    /// посетитель, для обхода
    /// </summary>
    internal class MapMonObjVisitor : MonObjectVisitor
    {
        /// <summary>
        /// Public field that is filled in visit order and never cleared here, so a reused visitor
        /// keeps appending to the same list.
        /// </summary>
        public List<IMonitoringObject> Objects = new List<IMonitoringObject>();

        public override void Visit(FolderObject obj)
        { 
        }

        public override void Visit(RepeaterSlotObj obj)
        {
        }

        public override void Visit(IRegionsHolder obj)
        {
        }

        /// <summary>
        /// The base call must come first, because MonObj is read only after it.
        /// </summary>
        public override void Visit(IMonitoringObject obj)
        {
            base.Visit(obj);
            if (this.MonObj != null)
            {
                this.Objects.Add(this.MonObj);
            }
        }
    }
}
