/*
 * Represents an item shown for a special map object or an empty area: a name, tooltip, icon,
 * visibility flag, command with its target, and a type. Name and ToolTip are dependency
 * properties, so the bindings passed to Create can feed them. The other properties are plain
 * fields that raise PropertyChanged when set. The constructor is private, so Create is the only
 * way to build one, and it attaches both bindings right after construction.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using GALVETIX.Map.Wpf.GpsMonitoring;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring.MapWidget
{
    /// <summary>
    /// Визуальный элемент для отображения на карте, представляет специальный объект или пустую область
    /// </summary>
    public class SpecialMapObject : DependencyObject, INotifyPropertyChanged
    {
        #region properties

        #region Dependency props

        /// <summary>
        /// Defaults to an empty string until the binding from Create supplies a value.
        /// </summary>
        public static DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(string),
            typeof(SpecialMapObject), new PropertyMetadata(string.Empty));

        public static DependencyProperty ToolTipProperty = DependencyProperty.Register("ToolTip", typeof(string),
            typeof(SpecialMapObject), new PropertyMetadata(string.Empty));

        #endregion

        #region fields

        string m_Name;
        string m_ToolTip;
        ICommand m_command;
        object m_commandTarget;
        object m_Icon;
        bool m_IsItemVisible;
        SpecialObjectTypeEnum m_specialObjectTypeEnum;

        #endregion

        #region other properties

        /// <summary>
        /// Reads and writes go through the dependency property, so a local set can replace the
        /// binding attached in Create.
        /// </summary>
        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public string ToolTip
        {
            get { return (string)GetValue(ToolTipProperty); }
            set { SetValue(ToolTipProperty, value); }
        }

        /// <summary>
        /// Each setter raises PropertyChanged with the property name, even when the value is
        /// unchanged.
        /// </summary>
        public ICommand Command
        {
            get
            {
                return m_command;
            }
            set
            {
                m_command = value;
                OnPropertyChanged("Command");
            }
        }

        public object CommandTarget
        {
            get
            {
                return m_commandTarget;
            }
            set
            {
                m_commandTarget = value;
                OnPropertyChanged("CommandTarget");
            }
        }

        public object Icon
        {
            get
            {
                return m_Icon;
            }
            set
            {
                m_Icon = value;
                OnPropertyChanged("Icon");
            }
        }

        public bool IsItemVisible
        {
            get
            {
                return m_IsItemVisible;
            }
            set
            {
                m_IsItemVisible = value;
                OnPropertyChanged("IsItemVisible");
            }
        }

        /// <summary>
        /// Read-only; it is fixed by the constructor.
        /// </summary>
        public SpecialObjectTypeEnum SpecialObjectTypeEnum
        {
            get
            {
                return m_specialObjectTypeEnum;
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Sets properties through their setters, so PropertyChanged fires, but no handler can be
        /// attached yet.
        /// </summary>
        SpecialMapObject(ICommand command, object commandTarget, object icon, SpecialObjectTypeEnum typeEnum = SpecialObjectTypeEnum.region)
        {
            Command = command;
            CommandTarget = commandTarget;
            Icon = icon;
            m_specialObjectTypeEnum = typeEnum;
        }

        public static SpecialMapObject Create(Binding nameBinding, Binding tooltipBinding, ICommand command,
            BitmapImage image, object target, SpecialObjectTypeEnum typeEnum = SpecialObjectTypeEnum.region)
        {
            SpecialMapObject som = new SpecialMapObject(command, target, image, typeEnum);

            // SetBinding links the object to the bindings' sources, so the name and tooltip then
            // follow those sources.
            BindingOperations.SetBinding(som, SpecialMapObject.NameProperty, nameBinding);
            BindingOperations.SetBinding(som, SpecialMapObject.ToolTipProperty, tooltipBinding);

            return som;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
