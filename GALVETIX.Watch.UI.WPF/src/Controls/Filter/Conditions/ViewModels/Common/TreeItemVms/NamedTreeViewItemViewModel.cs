/*
 * A base tree node identified by its display name. It raises PropertyChanged for bound views and
 * matches search text against the name. Its XML serialization members always throw
 * NotSupportedException. Equals compares Name only, and subclasses override it with a stricter
 * type test.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using GALVETIX.Common.Interfaces;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Shared;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Helpers;
using GALVETIX.Tree.Model.Collections;
using GALVETIX.Tree.WPF.ViewModel;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.StructureV2;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms
{
    public class NamedTreeViewItemViewModel : INotifyPropertyChanged, ITreeElement, ISerializeXml
    {
        public NamedTreeViewItemViewModel(string name)
        {
            Name = name;
        }

        public void Initialize()
        {

        }

        #region Properties
        /// <summary>
        /// Used by Equals and SearchTest.
        /// </summary>
        public string Name { get; protected set; }
        public ObservableList<ActionInfo> Actions { get; }
        #endregion
        public override bool Equals(object o)
        {
            var other = o as NamedTreeViewItemViewModel;
            if (other == null)
                return false;

            // Any object of this type or a subclass with the same Name is equal here.
            return Name == other.Name;
        }

        #region Serialization
        public string SerializeXml(string title)
        {
            throw new NotSupportedException();
        }
        public void DeserializeXml(string xml)
        {
            throw new NotSupportedException();
        }
        #endregion

        /// <summary>
        /// Case-insensitive substring test: "door" matches "Door Sensor", and an empty search
        /// matches every node; neither Name nor the search text may be null.
        /// </summary>
        public virtual bool SearchTest(string searh)
        {
            return Name.ToLower().Contains(searh.ToLower());
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name when no name is passed.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
