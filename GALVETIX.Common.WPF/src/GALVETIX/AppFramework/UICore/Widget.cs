using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using GALVETIX.AppFramework.UICore.Helpers;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Helpers;

namespace GALVETIX.AppFramework.UICore
{
    /// <summary>
    /// A widget: a piece of the UI that a container holds, that can be edited, moved and deleted,
    /// and that saves its properties and logic to the layout XML.
    /// </summary>
    public class Widget : ContentControl, INotifyPropertyChanged
    {
        #region static

        private static readonly List<Widget> s_allWidgets = new List<Widget>();

        /// <summary>
        /// Every widget created and not deleted yet.
        /// </summary>
        public static IReadOnlyList<Widget> AllWidgets => s_allWidgets;

        /// <summary>
        /// The widgets in edit mode now.
        /// </summary>
        public static List<Widget> CurrentEditingWidgets { get; } = new List<Widget>();

        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(string), typeof(Widget), new PropertyMetadata(null, (o, args) => ((Widget)o).OnPropertyChanged(nameof(Header))));

        public static readonly DependencyProperty IsShownProperty =
            DependencyProperty.Register("IsShown", typeof(bool), typeof(Widget), new PropertyMetadata(false, (o, args) => ((Widget)o).IsShownChanged()));

        public static readonly DependencyProperty IsInEditModeProperty =
            DependencyProperty.Register("IsInEditMode", typeof(bool), typeof(Widget), new PropertyMetadata(false, OnIsInEditModeChanged, CoerceIsInEditMode));

        public static readonly DependencyProperty IsGroupedProperty =
            DependencyProperty.Register("IsGrouped", typeof(bool), typeof(Widget), new PropertyMetadata(false));

        #endregion

        private const string c_headerKey = "Header";
        private const string c_widthKey = "Width";
        private const string c_heightKey = "Height";
        private const string c_leftKey = "Left";
        private const string c_topKey = "Top";
        private const string c_idKey = "WidgetId";

        private bool m_isMovable = true;
        private ICommand m_deleteCommand;

        public Widget()
        {
            WidgetId = Guid.NewGuid();
            s_allWidgets.Add(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region properties

        /// <summary>
        /// Identity of the widget; it is saved with the layout and names the widget's logic file.
        /// </summary>
        public Guid WidgetId { get; set; }

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        /// <summary>
        /// The widget is on screen (its desktop is the selected one).
        /// </summary>
        public bool IsShown
        {
            get { return (bool)GetValue(IsShownProperty); }
            set { SetValue(IsShownProperty, value); }
        }

        /// <summary>
        /// The widget is being edited; it can enter edit mode only when <see cref="CanEnterEditMode"/>.
        /// </summary>
        public bool IsInEditMode
        {
            get { return (bool)GetValue(IsInEditModeProperty); }
            set { SetValue(IsInEditModeProperty, value); }
        }

        public bool IsGrouped
        {
            get { return (bool)GetValue(IsGroupedProperty); }
            set { SetValue(IsGroupedProperty, value); }
        }

        public virtual bool IsRemovable => true;

        public virtual bool IsMovable
        {
            get { return m_isMovable; }
            set { m_isMovable = value; }
        }

        /// <summary>
        /// Position of the widget in a canvas container.
        /// </summary>
        public Point Location
        {
            get { return new Point(Canvas.GetLeft(this), Canvas.GetTop(this)); }
            set
            {
                Canvas.SetLeft(this, value.X);
                Canvas.SetTop(this, value.Y);
                OnPropertyChanged(nameof(Location));
            }
        }

        /// <summary>
        /// The window the widget is shown in; null while it is in none.
        /// </summary>
        public Window InnerWindow => Window.GetWindow(this);

        /// <summary>
        /// The container that holds the widget; null for a widget in none.
        /// </summary>
        public WidgetContainer ParentContainer { get; internal set; }

        public ICommand DeleteCommand => m_deleteCommand ?? (m_deleteCommand = new ActionCommand(OnExecuteDeleteCommand));

        #endregion

        #region edit mode

        public virtual bool CanEnterEditMode()
        {
            return OnCanEnterEditMode();
        }

        protected virtual bool OnCanEnterEditMode()
        {
            return true;
        }

        private static object CoerceIsInEditMode(DependencyObject d, object value)
        {
            var widget = (Widget)d;
            return (bool)value && !widget.CanEnterEditMode() ? false : value;
        }

        private static void OnIsInEditModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var widget = (Widget)d;
            if ((bool)e.NewValue)
            {
                if (!CurrentEditingWidgets.Contains(widget))
                    CurrentEditingWidgets.Add(widget);
            }
            else
            {
                CurrentEditingWidgets.Remove(widget);
            }
            widget.OnPropertyChanged(nameof(IsInEditMode));
        }

        #endregion

        #region delete

        /// <summary>
        /// Takes the widget out of its container and deletes it with all the widgets it holds.
        /// </summary>
        public void OnExecuteDeleteCommand(object parameter)
        {
            ParentContainer?.RemoveWidget(this);
            Delete();
        }

        internal virtual void Delete()
        {
            IsInEditMode = false;
            OnWidgetDeleted();
        }

        /// <summary>
        /// The widget is deleted; it leaves the list of widgets.
        /// </summary>
        protected virtual void OnWidgetDeleted()
        {
            s_allWidgets.Remove(this);
            CurrentEditingWidgets.Remove(this);
        }

        #endregion

        protected virtual void IsShownChanged()
        {
            OnPropertyChanged(nameof(IsShown));
        }

        #region serialization

        /// <summary>
        /// Writes the widget's view properties: header, size and position.
        /// </summary>
        public virtual void SerializeProperties(XmlNode propertiesNode)
        {
            Xml_Helper.AddUpdateValue(propertiesNode, c_idKey, WidgetId.ToString());
            if (Header != null)
                Xml_Helper.AddUpdateValue(propertiesNode, c_headerKey, Header);
            if (!double.IsNaN(Width))
                Xml_Helper.AddUpdateValue(propertiesNode, c_widthKey, Width);
            if (!double.IsNaN(Height))
                Xml_Helper.AddUpdateValue(propertiesNode, c_heightKey, Height);
            var location = Location;
            if (!double.IsNaN(location.X) && !double.IsNaN(location.Y))
            {
                Xml_Helper.AddUpdateValue(propertiesNode, c_leftKey, location.X);
                Xml_Helper.AddUpdateValue(propertiesNode, c_topKey, location.Y);
            }
        }

        /// <summary>
        /// Reads back what <see cref="SerializeProperties"/> wrote; missing values are left as they are.
        /// </summary>
        public virtual void DeserializeProperties(XmlNode propertiesNode)
        {
            if (propertiesNode == null)
                return;
            WidgetId = Xml_Helper.GetSimpleValueGuid(propertiesNode, c_idKey, WidgetId);
            string header = Xml_Helper.GetValueStr(propertiesNode, c_headerKey);
            if (header != null)
                Header = header;
            Width = Xml_Helper.GetSimpleValueDouble(propertiesNode, c_widthKey, Width);
            Height = Xml_Helper.GetSimpleValueDouble(propertiesNode, c_heightKey, Height);
            double? left = Xml_Helper.GetValueDouble(propertiesNode, c_leftKey);
            double? top = Xml_Helper.GetValueDouble(propertiesNode, c_topKey);
            if (left.HasValue && top.HasValue)
                Location = new Point(left.Value, top.Value);
        }

        /// <summary>
        /// Writes the widget's working settings; a widget without any writes nothing.
        /// </summary>
        public virtual void SerializeLogic(XmlNode propertiesNode)
        {
        }

        /// <summary>
        /// Reads the working settings back; true when the widget read any (its properties are then
        /// not read).
        /// </summary>
        public virtual bool DeserializeLogic(XmlNode propertiesNode)
        {
            return false;
        }

        /// <summary>
        /// Writes what the widget's constructor needs when the layout is loaded (see
        /// DesktopManager.RegisterConstructorParamtersDeserializer).
        /// </summary>
        public virtual void SerializeConstructorParameters(XmlNode node)
        {
        }

        #endregion

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
