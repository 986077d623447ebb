/*
 * Edits a map object's name, numeric id and description, and for polygons and circles also its
 * colour, fill settings and circle geometry. The file also holds a multi-value converter that
 * sizes wrap-panel items. The constructor copies the object's values into bindable fields, and an
 * object with no id is given the lowest unused one. Nothing is written to the edited object until
 * the Ok command or OnApply runs. That path checks the name and id against
 * MapHelper.Instance.MapObjects, writes the fields back, registers the object and closes the
 * hosting window; the static constructor binds the commands once for the whole class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using GALVETIX.Common.Collections;
using GALVETIX.Localization;

using GALVETIX.Map.Wpf.Properties;

using GALVETIX.Shared.Common;
using GALVETIX.Shared.Logger;

using GALVETIX.Map.Wpf.UI.GpsMonitoring.MapObjects;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
	internal class MapObjectPropertiesControl : Control, INotifyPropertyChanged
    {
         /// <summary>
         /// Optional circle geometry as (radius, center latitude, center longitude); when present
         /// it takes precedence over the circle's own radius and center in loadMapCircleProperties.
         /// </summary>
         private Tuple<double, double, double> m_tuple;

        /// <summary>
		/// Свойства объекта.
		/// </summary>
		private string m_objName;
		/// <summary>
		/// Id shown for editing; for an object whose MapObjectId is 0 it starts as the lowest id
		/// not yet taken, see getObjId.
		/// </summary>
		private int m_objId;
		private string m_description;

         /// <summary>
		/// Свойства региона.
		/// </summary>
		private Brush m_selectedBrush;		
		private bool m_fillRegion;
		/// <summary>
		/// Copied to and from the region's FillTransparency; as a byte it ranges from 0 to 255.
		/// </summary>
		private byte m_fillTransparancy;
		
		private double m_rangeLimit;

        /// <summary>
		/// Полигон. Регион без возможности редактирования периметра. 
		/// Свойство устанавливается оболочкой при выборе полигона.
		/// </summary>
		private bool 	m_isWayOrPolygon;
		/// <summary>
		/// True only when the edited object is a Circle; circles also set m_isWayOrPolygon.
		/// </summary>
		private bool 	m_isCircle;

		/// <summary>
		/// Header for the extra region tab; it is set to the region resource text for polygons and
		/// circles and stays null otherwise.
		/// </summary>
		private string m_additionalTabHeader;

        /// <summary>
        /// The object being edited; its properties change only in onOkCommand after validation
        /// passes, so closing without Ok leaves it untouched.
        /// </summary>
        private BaseGpsMapObject m_editingObject;
		
		static MapObjectPropertiesControl()
		{
            // Runs once before the first instance exists, so the class-level command bindings are
            // in place for every instance.
            initializeCommands();
		}
		
		/// <summary>
		/// obj must not be null, because its Name and Description are read at once.
		/// </summary>
		public MapObjectPropertiesControl(BaseGpsMapObject obj, Tuple<double, double, double> tuple = null)
		{
			this.EditingObject = obj;

			if (obj is Polygon)
				m_isWayOrPolygon = true;

			this.m_objName = obj.Name;
			this.m_objId = getObjId(obj);
			this.m_description = obj.Description;

            // The tuple must be stored before loadMapCircleProperties is called below, because
            // that method reads m_tuple to decide where the geometry comes from.
            if (tuple != null)
            {
                m_tuple = tuple;
            }

             // Each loader returns at once when its as-cast yields null. The loaders set backing
             // fields directly, so no PropertyChanged events are raised during construction.
             loadMapPolygonProperties(obj as Polygon);
            loadMapCircleProperties(obj as Circle);
		}

        public string ObjName
        {
            get { return m_objName; }
            set
            {
                m_objName = value;
                OnPropertyChanged("ObjName");
            }
        }

        public int ObjId
        {
            get { return m_objId; }
            set
            {
                m_objId = value;
                OnPropertyChanged("ObjName");
            }
        }

        public string Description
        {
            get { return m_description; }
            set
            {
                m_description = value;
                OnPropertyChanged("ObjName");
            }
        }


        public Brush SelectedBrush
        {
            get { return m_selectedBrush; }
            set
            {
                m_selectedBrush = value;
                OnPropertyChanged("SelectedBrush");
            }
        }

        public bool FillRegion
        {
            get { return m_fillRegion; }
            set
            {
                m_fillRegion = value;
                OnPropertyChanged("FillRegion");
            }
        }

        public byte FillTransparancy
        {
            get { return m_fillTransparancy; }
            set
            {
                m_fillTransparancy = value;
                OnPropertyChanged("FillTransparancy");
            }
        }

        public double RangeLimit
        {
            get { return m_rangeLimit; }
            set
            {
                m_rangeLimit = value;
                OnPropertyChanged("RangeLimit");
            }
        }

        public bool IsWayOrPolygon
        {
            get { return m_isWayOrPolygon; }
            set
            {
                m_isWayOrPolygon = value;
                OnPropertyChanged("IsWayOrPolygon");
            }
        }

        public bool IsCircle
        {
            get { return m_isCircle; }
            set
            {
                m_isCircle = value;
                OnPropertyChanged("m_isCircle");
                
            }
        }

        public string AdditionalTabHeader
        {
            get { return m_additionalTabHeader; }
            set
            {
                m_additionalTabHeader = value;
                OnPropertyChanged("AdditionalTabHeader");
            }
        }

        public BaseGpsMapObject EditingObject
        {
            get { return m_editingObject; }
            set
            {
                m_editingObject = value;
                OnPropertyChanged("EditingObject");
            }
        }

        /// <summary>
        /// Numeric circle geometry that saveMapCircleProperties writes back; the string properties
        /// below keep these values in step whenever they are set.
        /// </summary>
        private double m_radius;

        private double m_centerLatitude;

        private double m_centerLongtitude;

        private string m_radiusStr;

        private string m_centerLatitudeStr;

        private string m_centerLongtitudeStr;

        public string RadiusStr
        {
            get
            {
                return m_radiusStr;
            }
            set
            {
                m_radiusStr = value;
                this.m_radius = Convert.ToDouble(value);
                OnPropertyChanged("RadiusStr");
            }
        }

        public string CenterLatitudeStr
        {
            get
            {
                return m_centerLatitudeStr;
            }
            set
            {
                m_centerLatitudeStr = value;
                // Uses the same parsing rules as RadiusStr: it depends on the culture, turns null
                // into 0 and throws on text that is not a number.
                this.m_centerLatitude = Convert.ToDouble(value);
                OnPropertyChanged("CenterLatitudeStr");
            }
        }

        public string CenterLongtitudeStr
        {
            get
            {
                return m_centerLongtitudeStr;
            }
            set
            {
                m_centerLongtitudeStr = value;
                this.m_centerLongtitude = Convert.ToDouble(value);
                OnPropertyChanged("CenterLongtitudeStr");
            }
        }

        /// <summary>
        /// Returns MapObjectId when it is non-zero. For 0 it scans upward from 1 and returns the
        /// first id that no BaseGpsMapObject in MapHelper.Instance.MapObjects holds, skipping
        /// entries of other types. Example: with ids 1, 2 and 4 in use, the scan returns 3.
        /// </summary>
        private int getObjId(BaseGpsMapObject obj)
        {
            #region Проверка на уникальность идентификатора объекта
            if (obj.MapObjectId == 0)
            {
                // Если идентификатор объекта не установлен (0), 
                // то назначаем следующий доступный идентификатор
                for (int i = 1; i < Int32.MaxValue; i++)
                {
                    if (!MapHelper.Instance.MapObjects.Exists(m =>
                        {
                            BaseGpsMapObject bgmo = m as BaseGpsMapObject;
                            if (bgmo == null)
                                return false;
                            return bgmo.MapObjectId == i;
                        }))
                    {
                        return i;
                    }
                }

                // Reached only if every id from 1 to Int32.MaxValue - 1 is taken; the id then
                // stays 0.
                return 0;
            }

            return obj.MapObjectId;
            #endregion
        }

        /// <summary>
        /// Copies a polygon's colour, fill flag and transparency into the backing fields and gives
        /// the control the region tab header.
        /// </summary>
        private void loadMapPolygonProperties(Polygon polygon)
		{
			if (polygon == null)
				return;
			
			m_isWayOrPolygon = true;

			m_additionalTabHeader = Properties.Resources.txtMap_Region;
            // The drawing colour is wrapped in a new SolidColorBrush, so getColor can read the
            // same ARGB bytes back on save.
            m_selectedBrush = getBrushFromColor(polygon.Color);

            m_fillRegion = polygon.FillRegion;
			m_fillTransparancy = polygon.FillTransparency;		
		}

        /// <summary>
        /// Fills the same region fields as the polygon loader, and in addition sets the circle flag
        /// and the geometry fields with their display strings.
        /// </summary>
        private void loadMapCircleProperties(Circle circle)
        {
            if (circle == null)
                return;

            m_isWayOrPolygon = true;
            m_isCircle = true;

            m_additionalTabHeader = Properties.Resources.txtMap_Region;
            m_selectedBrush = getBrushFromColor(circle.Color);

            m_fillRegion = circle.FillRegion;
            m_fillTransparancy = circle.FillTransparency;

            // A supplied tuple overrides the circle's stored radius and center.
            if (m_tuple != null)
            {
                m_radius = m_tuple.Item1;
                m_centerLatitude = m_tuple.Item2;
                m_centerLongtitude = m_tuple.Item3;
            }
            else
            {
                m_radius = circle.Radius;
                m_centerLatitude = circle.Center.Latitude;
                m_centerLongtitude = circle.Center.Longitude;
            }

            // Only the radius text is rounded to four decimals: a radius of 123.456789 shows as
            // 123.4568, while m_radius keeps the full value until RadiusStr is set. The coordinate
            // strings use the plain ToString form of the current culture.
            m_radiusStr = Math.Round(m_radius, 4).ToString();
            m_centerLatitudeStr = m_centerLatitude.ToString();
            m_centerLongtitudeStr = m_centerLongtitude.ToString();
        }
        /// <summary>
        /// Writes the edited colour and fill settings back to a polygon; it is called only from
        /// onOkCommand after validation.
        /// </summary>
        private void saveMapPolygonProperties(Polygon polygon)
		{
			if (polygon == null)
				return;
			
			polygon.Color = this.getColor();

            polygon.FillRegion = FillRegion;
			polygon.FillTransparency = FillTransparancy;			
		}

        private void saveMapCircleProperties(Circle circle)
        {
            if (circle == null)
                return;

            circle.Color = this.getColor();

            circle.FillRegion = FillRegion;
            circle.FillTransparency = FillTransparancy;
            // m_radius holds either the loaded value or the last text that RadiusStr parsed
            // successfully.
            circle.Radius = m_radius; 
            // Latitude and longitude are assigned on the existing Center object rather than
            // replacing it.
            circle.Center.Latitude = m_centerLatitude;
            circle.Center.Longitude = m_centerLongtitude;
        }

        /// <summary>
        /// Validation for an object that is not yet in MapObjects. It shows the first error found
        /// and returns false. It returns true when the name is non-empty, no map object has the
        /// same id and, for regions and ways, no object of the same type has the same name.
        /// </summary>
        private bool verify(IBaseGPSObject editingObject)
        {
            if (string.IsNullOrEmpty(this.m_objName))
            {
                MessageBox.Show(Properties.Resources.txtMap_RegisteringError, Properties.Resources.txtError_EmptyName, MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }

            // Every object is compared because the new object is not in the collection yet, so any
            // matching ID is a conflict.
            foreach (IBaseGPSObject obj in MapHelper.Instance.MapObjects)
            {
                if (obj.ID == m_objId)
                {
                    MessageBox.Show(Properties.Resources.txtMap_RegisteringError, Properties.Resources.txtMap_NotUniqueID, MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
            }

            // Names must be unique only within regions and within ways; other object types may
            // share names.
            if (editingObject.ObjectType == ObjectType.Obj_Reg)
            {
                foreach (IBaseGPSObject obj in MapHelper.Instance.MapObjects.FindAll(reg => { return reg.ObjectType == ObjectType.Obj_Reg; }))
                {
                    if (obj.Name == m_objName)
                    {
                        MessageBox.Show(Properties.Resources.txtMap_RegisteringError, Properties.Resources.txtMap_NotUniqueName, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return false;
                    }
                }
            }

            if (editingObject.ObjectType == ObjectType.Obj_Way)
            {
                foreach (IBaseGPSObject obj in MapHelper.Instance.MapObjects.FindAll(reg => { return reg.ObjectType == ObjectType.Obj_Way; }))
                {
                    if (obj.Name == m_objName)
                    {
                        MessageBox.Show(Properties.Resources.txtMap_RegisteringError, Properties.Resources.txtMap_NotUniqueName, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return false;
                    }
                }
            }

            return true;
		}

        /// <summary>
        /// Converts the selected brush into a System.Drawing.Color for storage on the map object.
        /// </summary>
        private System.Drawing.Color getColor()
		{
			// A brush that is not a SolidColorBrush, including null, falls back to blue with alpha
			// (byte)(0.7 * 255) = 178.
			Color color = this.SelectedBrush is SolidColorBrush ? (this.SelectedBrush as SolidColorBrush).Color : new SolidColorBrush(Color.FromArgb((byte)(0.7 * Byte.MaxValue), 0, 0, Byte.MaxValue)).Color;
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
		}

        /// <summary>
        /// Builds a WPF colour from a stored System.Drawing.Color with the same alpha, red, green
        /// and blue bytes.
        /// </summary>
        private static Color getColor(System.Drawing.Color color)
        {
            return Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        private Brush getBrushFromColor(System.Drawing.Color color)
        {
            return new SolidColorBrush(getColor(color));
        }

        /// <summary>
        /// Handles both OkCommand and OnApply. Any failed check shows a message box and returns
        /// before anything is written, so the window stays open with the edits intact.
        /// </summary>
        private static void onOkCommand(object sender, ExecutedRoutedEventArgs e)
        {
            MapObjectPropertiesControl control = sender as MapObjectPropertiesControl;

            if (control == null)
                return;

            // For an object already in the collection, the name and the id are checked only when
            // they differ from its current values, because an unchanged value would match the
            // object itself.
            if (MapHelper.Instance.MapObjects.Contains(control.EditingObject))  // Если редактирование существующего объекта
            {
                
                if (control.EditingObject.Name != control.m_objName) // При изменнии имени проверяем оригинальность, при совпадении режим редактирования не меняем
                {
                    if (string.IsNullOrEmpty(control.m_objName))
                    {
                        MessageBox.Show(Properties.Resources.txtMap_RegisteringError, Properties.Resources.txtError_EmptyName, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;                        
                    }

                    if (control.EditingObject.ObjectType == ObjectType.Obj_Reg)
                    {
                        foreach (IBaseGPSObject obj in MapHelper.Instance.MapObjects.FindAll(reg => { return reg.ObjectType == ObjectType.Obj_Reg; }))
                        {
                            if (obj.Name == control.m_objName)
                            {
                                MessageBox.Show(Properties.Resources.txtMap_RegisteringError, Properties.Resources.txtMap_NotUniqueName, MessageBoxButton.OK, MessageBoxImage.Hand);
                                return;
                            }
                        }
                    }

                    if (control.EditingObject.ObjectType == ObjectType.Obj_Way)
                    {
                        foreach (IBaseGPSObject obj in MapHelper.Instance.MapObjects.FindAll(reg => { return reg.ObjectType == ObjectType.Obj_Way; }))
                        {
                            if (obj.Name == control.m_objName)
                            {
                                MessageBox.Show(Properties.Resources.txtMap_RegisteringError, Properties.Resources.txtMap_NotUniqueName, MessageBoxButton.OK, MessageBoxImage.Hand);
                                return;
                            }
                        }
                    }
                }
                // A changed id is compared with the ID of every object in the collection; an
                // unchanged id skips this loop.
                if (control.EditingObject.MapObjectId != control.ObjId)
                {
                    foreach (IBaseGPSObject obj in MapHelper.Instance.MapObjects)
                    {
                        if (obj.ID == control.ObjId)
                        {
                            MessageBox.Show(Properties.Resources.txtMap_RegisteringError, Properties.Resources.txtMap_NotUniqueID, MessageBoxButton.OK, MessageBoxImage.Hand);
                            return;
                        }
                    }
                }
            }
            else // Если создание нового объекта
            {
                if (!control.verify(control.EditingObject))             // Если существует объект с введенными данными,
                {
                    return;                                             // то создание нового не разрешаем
                }
            }

            // Reached only after validation passes; the plain fields are copied first, then the
            // type-specific region settings.
            control.EditingObject.Name = control.m_objName;
            control.EditingObject.MapObjectId = control.m_objId;
            control.EditingObject.Description = control.m_description;

            // The as-casts give null for other types, so only the save method matching the
            // object's type writes anything.
            control.saveMapPolygonProperties(control.EditingObject as Polygon);
            control.saveMapCircleProperties(control.EditingObject as Circle);

            // AddOrUpdateMapObjectM is called for both new and existing objects; the object is
            // then added to MapObjects only if it is absent, so it is never listed twice.
            MapHelper.Instance.AddOrUpdateMapObjectM(control.EditingObject);
            if (!MapHelper.Instance.MapObjects.Contains(control.EditingObject))
                MapHelper.Instance.MapObjects.Add(control.EditingObject);

            // When the control is not hosted in a window, the edits are still applied but nothing
            // is closed.
            Window window = WpfHelp.GetParentWindow(control);
            if (window == null)
                return;

            window.Close();
        }

        /// <summary>
        /// Closes the hosting window without copying anything to EditingObject, so all pending
        /// edits are discarded.
        /// </summary>
        private static void onCloseCommand(object sender, ExecutedRoutedEventArgs e)
        {
            MapObjectPropertiesControl control = sender as MapObjectPropertiesControl;
            if (control == null)
                return;

            Window window = WpfHelp.GetParentWindow(control);
            if (window == null)
                return;
            window.Close();
        }

        /// <summary>
        /// Lets a host run the Ok path directly; the null event arguments cause no problem because
        /// the handler never reads them.
        /// </summary>
        public void OnApply()
        {
            onOkCommand(this, null);
        }

        public void OnCancel()
        {
            // Discards the edits the same way the Close command does.
            onCloseCommand(this, null);
        }

        #region Commands
        /// <summary>
        /// Creates the three routed commands and registers class-level bindings, so any instance of
        /// this control handles them when they are executed on it or routed through it.
        /// </summary>
        private static void initializeCommands()
        {
            // Close
            CloseCommand = new RoutedCommand(nameof(CloseCommand), typeof(MapObjectPropertiesControl));
            CommandManager.RegisterClassCommandBinding(typeof(MapObjectPropertiesControl),
                new CommandBinding(CloseCommand, new ExecutedRoutedEventHandler(onCloseCommand)));

            // Ok
            OkCommand = new RoutedCommand(nameof(OkCommand), typeof(MapObjectPropertiesControl));
            CommandManager.RegisterClassCommandBinding(typeof(MapObjectPropertiesControl),
                new CommandBinding(OkCommand, new ExecutedRoutedEventHandler(onOkCommand)));

            // ColorDialog
            ColorDialogCommand = new RoutedCommand(nameof(ColorDialogCommand), typeof(MapObjectPropertiesControl));
            CommandManager.RegisterClassCommandBinding(typeof(MapObjectPropertiesControl),
                new CommandBinding(ColorDialogCommand, new ExecutedRoutedEventHandler(onColorDialogCommand)));
        }

        /// <summary>
        /// Opens the WinForms colour picker. On OK the chosen colour goes through SelectedBrush so
        /// that bindings are notified; on cancel the brush is unchanged.
        /// </summary>
        private static void onColorDialogCommand(object sender, ExecutedRoutedEventArgs e)
        {
            MapObjectPropertiesControl control = sender as MapObjectPropertiesControl;
            if (control == null)
                return;
            System.Windows.Forms.ColorDialog cd = new System.Windows.Forms.ColorDialog();
            cd.SolidColorOnly = true;

            if (cd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.Windows.Media.Color color = new System.Windows.Media.Color() { A = cd.Color.A, R = cd.Color.R, G = cd.Color.G, B = cd.Color.B };

                control.SelectedBrush = new System.Windows.Media.SolidColorBrush(color);
            }
        }

        /// <summary>
        /// Set once by initializeCommands. The class bindings keep the command objects created
        /// there, so assigning new commands later would leave those new commands unbound.
        /// </summary>
        public static RoutedCommand ColorDialogCommand { get; set; }
        public static RoutedCommand OkCommand { get; set; }
        public static RoutedCommand CloseCommand { get; set; }
        #endregion
        #region : Implementing INotifyPropertyChanged interface :

        /// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when a property has been changed.
        /// </summary>
        /// <param name="propertyName">Name of property</param>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
    /// <summary>
    /// Конвертер ширины элементов оболочки wrap-панели оптимизующий количество элементов в строке.
    /// </summary>
    public class WrapPanelItemSizeConverter :
        System.Windows.Markup.MarkupExtension,
        System.Windows.Data.IMultiValueConverter
    {
        #region : Implementing MarkupExtension interface :

        /// <summary>
        /// Возвращает конвертер данных.
        /// </summary>
        /// <param name="serviceProvider">not used</param>
        /// <returns>экземпляр текущего класса</returns>
        public override object ProvideValue(System.IServiceProvider serviceProvider)
        {
            // Returning the instance itself lets the converter be written inline in XAML as a
            // markup extension instead of as a resource.
            return this;
        }

        #endregion

        #region : Implementing IMultiValueConverter interface :

        /// <summary>
        /// Конвертирует данные из связки в приложениие.
        /// https://metanit.com/sharp/wpf/11.php
        /// </summary>
        /// <param name="value">Связка значений из приложения.</param>
        /// <param name="targetType">Не используется.</param>
        /// <param name="parameter">Не используется.</param>
        /// <param name="culture">Не используется.</param>
        /// <returns>Связка значений для модели.</returns>
        public object Convert(
            object[] value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            List<object> val = value.ToList();
            if (val == null)
                return 0;

            // The converter parameter must be the text of an integer; it is the divisor applied to
            // the panel length below.
            int itemCountAtLine = int.Parse(parameter.ToString());
            // value[0] is the panel length. Any '.' is replaced with the current culture's decimal
            // separator, so text such as 600.5 also parses under cultures that use a comma.
            double panelLength = double.Parse
                (val[0].ToString().Replace(".",
                    System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
            // value[1] is the number of items and must parse as an integer.
            int itemCount = int.Parse(val[1].ToString());
            // Example: a length of 600 with parameter 150 gives floor(600 / 150) = 4.
            double itemCountAtLineCalculated = Math.Floor(panelLength / itemCountAtLine);

            // Continuing the example: for 3 items 4 > 3, so each item gets 600 / 3 = 200; for 10
            // items each gets 600 / 4 = 150. When the computed count is 1 or less, the full length
            // 600 is returned.
            if (itemCountAtLineCalculated > itemCount)
                return panelLength / itemCount;
            else if (itemCountAtLineCalculated > 1)
                return panelLength / itemCountAtLineCalculated;
            return panelLength;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns> A converted value. 
        /// If the method returns null, the valid null value is used.</returns>
        /// <exception cref="System.NotSupportedException">Always.</exception>
        public object[] ConvertBack(
            object value,
            Type[] targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
