/*
 * Control that edits the latitude and longitude of a point map object and writes them back on OK.
 * The constructor seeds the fields from the object, and bindings change them through the notifying
 * properties. OnOkCommand copies them into the object and into the matching entry of the shared
 * MapHelper.Instance.MapObjects, then closes the parent window. The OK and Close routed commands
 * are registered once per class by the static constructor, and OnApply and OnCancel run the same
 * handlers directly.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    internal class CoordinatesControl :  Control, INotifyPropertyChanged
    {
        #region Constructors
        static CoordinatesControl()
        {
            // Class command bindings must exist before any instance handles OkCommand or
            // CloseCommand. They are registered in the type initializer, once for all instances.
            InitializeCommands();
        }
        public CoordinatesControl(ObjectPolygon obj)
        {
            // The fields are set directly, so no PropertyChanged is raised during construction.
            m_Longtitude = obj.Longtitude;
            m_Latitude = obj.Latitude;
            EditingObject = obj;
        }
        #endregion

        #region Properties
        public double Latitude
        {
            get { return m_Latitude; }
            set {
                m_Latitude = value;
                OnPropertyChanged("Latitude");
            }
        }
        public double Longtitude
        {
            get { return m_Longtitude; }
            set {
                m_Longtitude = value;
                OnPropertyChanged("Longtitude");
            }
        }
        public string AdditionalTabHeader
        {
            get { return m_additionalTabHeader; }
            set {
                m_additionalTabHeader = value;
                OnPropertyChanged("AdditionalTabHeader");
            }
        }
        public BaseGpsMapObject EditingObject
        {
            get { return m_EditingObject; }
            set {
                m_EditingObject = value;
                OnPropertyChanged("EditingObject");
            }
        }
        #endregion

        #region Methods
        public static void OnOkCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var form = sender as CoordinatesControl;
            if (form == null) return;
            // Only ObjectPolygon edits are written back; for any other object the window still
            // closes without saving.
            if (form.EditingObject is ObjectPolygon)
            {
                // The new values go into EditingObject first. The map-wide entry with the same ID
                // then receives them through Update, which copies latitude, longitude and name. If
                // no ID matches, only EditingObject changes.
                form.EditingObject.Longtitude = form.m_Longtitude;
                form.EditingObject.Latitude = form.m_Latitude;
                (MapHelper.Instance.MapObjects.FirstOrDefault(t => t.ID == form.EditingObject.ID) as BaseGpsMapObject)?.Update(form.EditingObject);
            }
            WpfHelp.GetParentWindow(form)?.Close();
        }

        public static void OnCloseCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var form = sender as CoordinatesControl;
            if (form == null) return;
            WpfHelp.GetParentWindow(form)?.Close();
        }

        public void OnApply()
        {
            // Neither handler reads the event args, so null is passed here.
            OnOkCommand(this, null);
        }

        public void OnCancel()
        {
            OnCloseCommand(this, null);
        }

        private static void InitializeCommands()
        {
            //Define the Close command
            CloseCommand = new RoutedCommand("CloseCommand", typeof(CoordinatesControl));
            //Register it at the class level
            CommandManager.RegisterClassCommandBinding(typeof(CoordinatesControl),
                new CommandBinding(CloseCommand, OnCloseCommand));

            //Define the Ok command
            OkCommand = new RoutedCommand("OkCommand", typeof(CoordinatesControl));
            //Register it at the class level
            CommandManager.RegisterClassCommandBinding(typeof(CoordinatesControl),
                new CommandBinding(OkCommand, OnOkCommand));
        }

        #endregion

        #region Fields

        public static RoutedCommand OkCommand { get; set; }
        public static RoutedCommand CloseCommand { get; set; }

        private double m_Latitude;
        private double m_Longtitude;
        private string m_additionalTabHeader;
        private BaseGpsMapObject m_EditingObject;
        #endregion

        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this,
                    new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        public bool Result;
    }
}
