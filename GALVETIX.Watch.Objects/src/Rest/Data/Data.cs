using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Rest.Helper;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    /// <summary>
    /// Base data object: it provides change notification, the visitor hook and typed merging of
    /// fresh copies.
    /// </summary>
    public abstract class Data<T> : IData, INotifyPropertyChanged where T : IData
    {
        /// <summary>   Gets the data type. </summary>
        ///
        /// <value> The type. </value>
        public abstract DataType Type { get; }
        public abstract void Accept(Func<IDataVisitor> f);

        public WatchKey Wid { get; set; }

        public abstract string Dump();

        /// <summary>
        /// The part this object contributes to a composite key.
        /// </summary>
        public abstract IData GetKeyPart();

        /// <summary>
        /// Two data objects are equal when their key parts are.
        /// </summary>
        public bool Equals(IData obj) => obj != null && GetKeyPart().Equals(obj.GetKeyPart());
        #region INotifyPropertyChanged, PropertyChanged, OnPropertyChanged, SetField

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Returns true only when the value changed; the property name comes from the caller via
        /// CallerMemberName.
        /// </summary>
        protected bool SetField<TV>(ref TV field, TV value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<TV>.Default.Equals(field, value))
                return false;

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion

        private IconType m_iconType;

        [JsonConstructor]
        public Data()
        {
        }

        /// <summary>
        /// An object of another runtime type is silently ignored rather than merged.
        /// </summary>
        void IData.Update(IData data)
        {
            if (data is T newData)
            {
                Update(newData);
            }
        }

        /// <summary>
        /// The base merge copies only IconType; derived classes add their own fields.
        /// </summary>
        public virtual void Update(T src)
        {
            // This is true for every derived type, since T is the concrete subclass itself.
            if (src is Data<T> data)
            {
                OnUpdate(data);
            }
        }

        protected void OnUpdate(Data<T> data)
        {
            IconType = data.IconType;
        }

        /// <summary>   Gets or sets the icon type. </summary>
        ///
        /// <value> The type of the icon. </value>
        public IconType IconType
        {
            get => m_iconType;
            set => SetField(ref m_iconType, value);
        }
    }
}
