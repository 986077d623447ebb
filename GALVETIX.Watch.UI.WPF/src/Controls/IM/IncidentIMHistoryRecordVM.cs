/*
 * Holds one row of an incident history for data binding: the changed field, its old and new
 * values, and a flag for whether the old value is shown. Each setter stores the value and raises
 * PropertyChanged with the property's name only when the value really differs, so bound views
 * refresh only on real changes.
 */
using System.ComponentModel;

namespace GALVETIX.Watch.UI.WPF.Controls.IM
{
    public class IncidentIMHistoryRecordVM : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no subscribers the null-conditional call does nothing. The setters pass their names
        /// explicitly, so the caller-name default is not relied on.
        /// </summary>
        void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Starts true, so a new record shows its old value until told otherwise.
        /// </summary>
        private bool m_showOldValue = true;
        public bool ShowOldValue
        {
            get
            {
                return this.m_showOldValue;
            }
            set
            {
                if (value != this.m_showOldValue)
                {
                    this.m_showOldValue = value;
                    this.OnPropertyChanged("ShowOldValue");
                }
            }
        }

        private string m_oldValue;
        public string OldValue
        {
            get
            {
                return this.m_oldValue;
            }
            set
            {
                // String != compares contents, so setting an equal string held in a different
                // instance raises no notification.
                if (value != this.m_oldValue)
                {
                    this.m_oldValue = value;
                    this.OnPropertyChanged("OldValue");
                }
            }
        }

        private string m_newValue;
        public string NewValue
        {
            get
            {
                return this.m_newValue;
            }
            set
            {
                if (value != this.m_newValue)
                {
                    this.m_newValue = value;
                    this.OnPropertyChanged("NewValue");
                }
            }
        }

        private string m_field;
        public string Field
        {
            get
            {
                return this.m_field;
            }
            set
            {
                if (value != this.m_field)
                {
                    this.m_field = value;
                    this.OnPropertyChanged("Field");
                }
            }
        }
    }
}
