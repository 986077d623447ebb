/*
 * Base class for editable alias rows. Id and Alias raise PropertyChanged only when their values
 * actually change. CheckIfChanged compares them with InitId and InitAlias, which subclasses set
 * while loading so that later edits can be detected. IsNew makes a row count as changed whatever
 * its values are.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases.Rows
{
    public abstract class AliasRow : INotifyPropertyChanged
    {
        private int m_id;
        /// <summary>
        /// Baseline values; subclass constructors assign them together with Id and Alias.
        /// </summary>
        protected int InitId;
        private string m_alias;
        protected string InitAlias;
        
        public int Id
        {
            get => m_id;
            set
            {
                if (SetField(ref m_id, value))
                    CheckIfChanged();
            }
        }

        public string Alias
        {
            get => m_alias;
            set
            {
                if(SetField(ref m_alias, value))
                    CheckIfChanged();
            }
        }

        public bool IsNew { get; set; }

        /// <summary>
        /// Example: a row loaded with Id 4 and Alias "A" and then renamed to "B" reports true;
        /// renaming it back to "A" reports false again.
        /// </summary>
        public virtual bool CheckIfChanged()
        {
            return IsNew
                   || InitId != m_id
                   || InitAlias != m_alias;
        }

        #region CTP
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        
        /// <summary>
        /// Returns true only when the stored value was replaced, which is when the Id and Alias
        /// setters re-run CheckIfChanged.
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
