/*
 * A tree node for one data object, holding it as IData in Data. Equality uses Name alone, so nodes
 * for different objects with the same name compare equal, and only another
 * ObjectTreeViewItemViewModel can be equal.
 */
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Shared;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Helpers;
using GALVETIX.Tree.Model.Collections;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.StructureV2;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms
{
    public class ObjectTreeViewItemViewModel : NamedTreeViewItemViewModel
    {
        public ObjectTreeViewItemViewModel(string name, IData obj)
            :base(name)
        {
            Data = obj;
        }

        #region Properties
        /// <summary>
        /// Subclasses can replace the object; outside code only reads it.
        /// </summary>
        public IData Data { get; protected set; }
        #endregion

        public override bool Equals(object o)
        {
            var other = o as ObjectTreeViewItemViewModel;
            if (other == null)
                return false;

            return Name == other.Name;
        }
    }
}
