/*
 * Wraps an IncidentRecord as a tree element. Its caption is exposed as Name, and its owner login
 * as LoginOwnerUser, with a not-assigned resource text when that login is null. Two items are
 * equal only when they wrap the very same record object. SearchTest matches a search string
 * case-insensitively as a substring of the caption or the id string.
 */
using System;
using System.ComponentModel;
using GALVETIX.Common.Interfaces;
using GALVETIX.Tree.Model.Collections;
using GALVETIX.Tree.WPF.ViewModel;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.WidgetFactory.Properties;

namespace GALVETIX.Watch.WidgetFactory.Controls.IM.Tree
{
    public class IncidentTreeViewItemViewModel : INotifyPropertyChanged, ITreeElement, ISerializeXml
    {
        private IncidentTreeViewItemViewModel _parent;

        public IncidentTreeViewItemViewModel(IncidentRecord record)
        {
            this.Record = record;
            this.Name = record.Caption;
            this.LoginOwnerUser = record.LoginOwnerUser??Resources.IncidentIMAssignVM_NotAssigned;
        }

        public void Initialize()
        {
        }

        public string Name { get; }
        public string LoginOwnerUser { get; }
        public string Id { get; }

        public IncidentRecord Record { get; protected set; }
        public ObservableList<ActionInfo> Actions { get; }

        /// <summary>
        /// Compares record references, not record contents, so two items built from equal but
        /// distinct records are unequal.
        /// </summary>
        public override bool Equals(object o)
        {
            var type = o as IncidentTreeViewItemViewModel;

            if (type == null)
                return false;

            return ReferenceEquals(this.Record, type.Record);
        }

        public string SerializeXml(string title)
        {
            throw new NotImplementedException();
        }
        public void DeserializeXml(string xml)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Both sides are lowercased with the current culture before the substring test, so "abc"
        /// matches a caption of "XABCY". An item matches if either the caption or IdStr contains
        /// the text.
        /// </summary>
        public bool SearchTest(string searh)
        {
            return Record.Caption.ToLower().Contains(searh.ToLower())||
                   Record.IdStr.ToLower().Contains(searh.ToLower());
        }

        #region INotifyPropertyChanged implementation

        void OnPropertyChanged(string prop)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
