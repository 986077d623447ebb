/*
 * A bindable row for one gateway pin: each property setter stores the new value and raises
 * PropertyChanged for that property only when it differs from the current one.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway
{
    public class PinListRecord : INotifyPropertyChanged
    {
        private int m_id;
        private string m_name;
        private bool m_value;
        private string m_valueName;


        public int Id
        {
            get { return m_id; }
            set
            {
                if (value != m_id)
                {
                    m_id = value;
                    OnPropertyChanged();
                }
            }
        }

        public string Name
        {
            get { return m_name; }
            set
            {
                // String inequality compares contents, so assigning an equal string raises no
                // notification.
                if (value != m_name)
                {
                    m_name = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Value
        {
            get { return m_value; }
            set
            {
                if (value != m_value)
                {
                    m_value = value;
                    OnPropertyChanged();
                }
            }
        }

        public string ValueName
        {
            get { return m_valueName; }
            set
            {
                if (value != m_valueName)
                {
                    m_valueName = value;
                    OnPropertyChanged();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name; when there are no subscribers,
        /// PropertyChanged is null and nothing is raised.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
