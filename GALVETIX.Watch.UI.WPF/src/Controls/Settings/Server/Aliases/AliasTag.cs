/*
 * Editable model of one tag: an id, a name that raises change notifications, and a default value.
 * The values seen at construction are kept so CheckIfChanged can report whether anything differs
 * or the tag is new. It can be copied from another AliasTag or built from a RadioTag. Update
 * refreshes it, and ToDto turns it back into a RadioTag that carries only Id and Name.
 */
using GALVETIX.Watch.Objects.Commands.Aliasing;

using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases
{
    public class AliasTag : INotifyPropertyChanged
    {
        private int m_initId;
        private string m_name;
        private string m_initName;
        private object m_initDefaultValue;
        
        public int Id { get; }

        public string Name
        {
            get => m_name;
            set => SetField(ref m_name, value);
        }

        /// <summary>
        /// No constructor sets IsNew and Update does not copy it, so callers mark new tags
        /// themselves.
        /// </summary>
        public bool IsNew { get; set; }

        public object DefaultValue { get; set; } = false;

        public AliasTag(int id, string name, object defaultValue = null)
        {
            m_initId = Id = id;
            m_initName = Name = name;
            // An omitted defaultValue replaces the false initializer with null, and null becomes
            // the baseline.
            m_initDefaultValue = DefaultValue = defaultValue;
        }

        public AliasTag(AliasTag src)
        {
            m_initId = Id = src.Id;
            m_initName = Name = src.Name;
            m_initDefaultValue = DefaultValue = src.DefaultValue;
        }

        public AliasTag(RadioTag src)
        {
            m_initId = Id = src.Id;
            m_initName = Name = src.Name;
            // DefaultValue is not read from the RadioTag; it keeps the false initializer, and that
            // value becomes the baseline.
            m_initDefaultValue = DefaultValue;
        }

        /// <summary>
        /// Id and the stored initial values are left alone, so CheckIfChanged afterwards still
        /// compares against the values seen at construction.
        /// </summary>
        public void Update(AliasTag src)
        {
            Name = src.Name;
            DefaultValue = src.DefaultValue;
        }

        public override string ToString()
        {
            return string.Format("{0} - '{1}'(default '{2}')", Id, Name, DefaultValue);
        }

        /// <summary>
        /// Default values are compared with object.Equals, so two boxed true values count as equal
        /// even though they are different objects.
        /// </summary>
        public bool CheckIfChanged()
        {
            return IsNew
                   || m_initId != Id
                   || m_initName != Name
                   || !Equals(m_initDefaultValue, DefaultValue);
        }

        public RadioTag ToDto()
        {
            return new RadioTag (Id, Name);
        }

        #region CTP

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        
        /// <summary>
        /// Returns false and raises nothing when the new value equals the old one, so the Name
        /// setter notifies only on a real change.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            
            field = value;
            
            OnPropertyChanged(propertyName);
            return true;
        }
        #endregion
    }
}
