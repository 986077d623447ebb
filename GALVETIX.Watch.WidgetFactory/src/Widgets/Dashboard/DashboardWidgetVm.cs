/*
 * Holds the dashboard's counters, tree map collections, current selection, splitter lengths and
 * three live chart series, and every property setter goes through SetField so bindings are
 * notified only on real changes. Saving runs SerializeXml, then Serialize, which writes the
 * Version element and calls OnSerialize. Loading runs DeserializeXml, then Deserialize, which
 * reads the version and calls OnDeserialize, and that hands version 1.0 documents to
 * Deserialize_V1_0. Deserialize_V1_0 assigns through the public setters, so the visibility rules
 * and change notifications apply while restoring. Two markup-extension converters for XAML follow:
 * one maps a device type to a theme icon, and one filters monitoring objects by view state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Commands.Dashboard;
using GALVETIX.Watch.UI.WPF.Controls.TreeMap;
using GALVETIX.Watch.WidgetFactory.Controls.CircleStatus;
using GALVETIX.Watch.WidgetFactory.Properties;
using System.Windows.Markup;
using GALVETIX.Watch.UI.WPF.Network.Objects;

#pragma warning disable 1591
namespace GALVETIX.Watch.WidgetFactory.Widgets.Dashboard
{
    /// <summary>
    /// View model for the dashboard widget. It holds the counters, tree map data and live chart
    /// series, and persists only the visibility flags, layout orientation and splitter sizes as
    /// XML.
    /// </summary>
    public class DashboardWidgetVm : ISerializableXml, ISerializeXml, INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Both visibility flags start true, so the rule that at least one tree map stays visible
        /// already holds before any setter runs.
        /// </summary>
        private bool m_showRadiosPerSite = true;
        private bool m_showRadiosPerGroup = true;
        /// <summary>
        /// The four range bounds start as null, are stored as given without any check of their
        /// order, and are not part of the saved layout.
        /// </summary>
        private int? m_radiosPerSiteRangeStart;
        private int? m_radiosPerSitesRangeEnd;
        private int? m_radiosPerGroupRangeStart;
        private int? m_radiosPerGroupsRangeEnd;
        /// <summary>
        /// Unlike the ranges, this orientation flag is saved and restored by the XML layout code.
        /// </summary>
        private bool m_isVerticalTreeMapsLayout = true;

        /// <summary>
        /// These collections are created once here; assigning a new one through the property raises
        /// PropertyChanged, while edits to the existing one raise only that collection's own
        /// events.
        /// </summary>
        private ObservableCollection<MyTreeMapItem> m_radiosPerSitesData = new ObservableCollection<MyTreeMapItem>();
        private ObservableCollection<MyTreeMapItem> m_radiosPerGroupsData = new ObservableCollection<MyTreeMapItem>();

        /// <summary>
        /// The selection can come from either tree map; its IsSite flag tells the visibility
        /// setters which map it belongs to.
        /// </summary>
        private MyTreeMapItem m_selectedTreeMapItem;

        /// <summary>
        /// Nullable so that an empty search can be told apart from a search for 0; it is not saved
        /// with the layout.
        /// </summary>
        private int? m_searchPattern;

        /// <summary>
        /// The default 3* and 1* split gives the left column 3 / (3 + 1), which is three quarters
        /// of the width.
        /// </summary>
        private GridLength m_mainLeftColumnWidth = new GridLength(3, GridUnitType.Star);
        private GridLength m_mainRightColumnWidth = new GridLength(1, GridUnitType.Star);
        /// <summary>
        /// The four tree map lengths default to an even 1* split, and restored lengths are always
        /// Star, so this split type holds after a load too.
        /// </summary>
        private GridLength m_treeMapFirstColumnWidth = new GridLength(1, GridUnitType.Star);
        private GridLength m_treeMapSecondColumnWidth = new GridLength(1, GridUnitType.Star);
        private GridLength m_treeMapFirstRowHeight = new GridLength(1, GridUnitType.Star);
        private GridLength m_treeMapSecondRowHeight = new GridLength(1, GridUnitType.Star);

        /// <summary>
        /// Counters are pushed in from outside, are never saved, and raise PropertyChanged only
        /// when a new value differs.
        /// </summary>
        private int m_tcCount;
        private int m_totalSitesCount;
        private int m_totalRepeatersCount;
        private int m_totalRadiosCount;
        private int m_onlineRadiosCount;
        private int m_activeCallsCount;
        private int m_queuedCallsCount;

        /// <summary>
        /// Field initializers run before the constructor body, so these series exist when the
        /// constructor seeds them.
        /// </summary>
        private ChartObservableCollection m_onlineLiveData = new ChartObservableCollection();
        private ChartObservableCollection m_activeCallsLiveData = new ChartObservableCollection();
        private ChartObservableCollection m_queuedCallsLiveData = new ChartObservableCollection();
        #endregion

        #region Properties

        public bool ShowRadiosPerSite
        {
            get => m_showRadiosPerSite;
            set
            {
                // At least one tree map must stay visible, so turning this off is ignored while
                // the group map is already hidden.
                if (!value && !ShowRadiosPerGroup)
                    return;

                if (SetField(ref m_showRadiosPerSite, value))
                {
                    // A selected site item would point into a map that is no longer shown, so the
                    // selection is cleared when the site map is hidden.
                    if (SelectedTreeMapItem?.IsSite == true)
                    {
                        // value is false here only when the site map has just been hidden; turning
                        // the map back on keeps whatever item is selected.
                        if (!value)
                            ResetSelectedItem();
                    }
                }
            }
        }

        public bool ShowRadiosPerGroup
        {
            get => m_showRadiosPerGroup;
            set
            {
                // Same rule as ShowRadiosPerSite: hiding both maps is refused, and the call
                // returns without raising a change.
                if (!value && !ShowRadiosPerSite)
                    return;

                if (SetField(ref m_showRadiosPerGroup, value))
                {
                    // Items with IsSite false belong to the group map, so hiding it clears such a
                    // selection.
                    if (SelectedTreeMapItem?.IsSite == false)
                    {
                        // As in ShowRadiosPerSite, a group selection survives when the group map
                        // is turned on.
                        if (!value)
                            ResetSelectedItem();
                    }
                }
            }
        }

        /// <summary>
        /// This flag has no constraint; any value is accepted and saved.
        /// </summary>
        public bool IsVerticalTreeMapsLayout
        {
            get => m_isVerticalTreeMapsLayout;
            set => SetField(ref m_isVerticalTreeMapsLayout, value);
        }

        public int? RadiosPerSiteRangeStart
        {
            get => m_radiosPerSiteRangeStart;
            set => SetField(ref m_radiosPerSiteRangeStart, value);
        }

        public int? RadiosPerSitesRangeEnd
        {
            get => m_radiosPerSitesRangeEnd;
            set => SetField(ref m_radiosPerSitesRangeEnd, value);
        }

        public int? RadiosPerGroupRangeStart
        {
            get => m_radiosPerGroupRangeStart;
            set => SetField(ref m_radiosPerGroupRangeStart, value);
        }

        public int? RadiosPerGroupsRangeEnd
        {
            get => m_radiosPerGroupsRangeEnd;
            set => SetField(ref m_radiosPerGroupsRangeEnd, value);
        }

        /// <summary>
        /// ObservableCollection uses reference equality, so assigning the same instance again
        /// raises no change and only a new instance notifies.
        /// </summary>
        public ObservableCollection<MyTreeMapItem> RadiosPerSitesData
        {
            get => m_radiosPerSitesData;
            set => SetField(ref m_radiosPerSitesData, value);
        }

        public ObservableCollection<MyTreeMapItem> RadiosPerGroupsData
        {
            get => m_radiosPerGroupsData;
            set => SetField(ref m_radiosPerGroupsData, value);
        }

        public MyTreeMapItem SelectedTreeMapItem
        {
            get => m_selectedTreeMapItem;
            set
            {
                // Null assignments, which can come from a binding when the tree map loses its
                // selection, are ignored so the details panel keeps its item. ResetSelectedItem is
                // the only way to clear it.
                if (value != null)
                {
                    // SetField still compares with the current item, so reassigning an item equal
                    // under EqualityComparer<MyTreeMapItem>.Default raises nothing.
                    SetField(ref m_selectedTreeMapItem, value);
                }
            }
        }

        public int? SearchPattern
        {
            get => m_searchPattern;
            set => SetField(ref m_searchPattern, value);
        }

        /// <summary>
        /// GridLength equality compares both value and unit, so a splitter writing back the same
        /// length raises no PropertyChanged.
        /// </summary>
        public GridLength MainLeftColumnWidth
        {
            get => m_mainLeftColumnWidth;
            set => SetField(ref m_mainLeftColumnWidth, value);
        }

        public GridLength MainRightColumnWidth
        {
            get => m_mainRightColumnWidth;
            set => SetField(ref m_mainRightColumnWidth, value);
        }

        public GridLength TreeMapFirstColumnWidth
        {
            get => m_treeMapFirstColumnWidth;
            set => SetField(ref m_treeMapFirstColumnWidth, value);
        }

        public GridLength TreeMapSecondColumnWidth
        {
            get => m_treeMapSecondColumnWidth;
            set => SetField(ref m_treeMapSecondColumnWidth, value);
        }

        public GridLength TreeMapFirstRowHeight
        {
            get => m_treeMapFirstRowHeight;
            set => SetField(ref m_treeMapFirstRowHeight, value);
        }

        public GridLength TreeMapSecondRowHeight
        {
            get => m_treeMapSecondRowHeight;
            set => SetField(ref m_treeMapSecondRowHeight, value);
        }

        public int TcCount
        {
            get => m_tcCount;
            set => SetField(ref m_tcCount, value);
        }

        public int TotalSitesCount
        {
            get => m_totalSitesCount;
            set => SetField(ref m_totalSitesCount, value);
        }

        public int TotalRepeatersCount
        {
            get => m_totalRepeatersCount;
            set => SetField(ref m_totalRepeatersCount, value);
        }

        public int TotalRadiosCount
        {
            get => m_totalRadiosCount;
            set => SetField(ref m_totalRadiosCount, value);
        }

        public int OnlineRadiosCount
        {
            get => m_onlineRadiosCount;
            set => SetField(ref m_onlineRadiosCount, value);
        }

        public int ActiveCallsCount
        {
            get => m_activeCallsCount;
            set => SetField(ref m_activeCallsCount, value);
        }

        public int QueuedCallsCount
        {
            get => m_queuedCallsCount;
            set => SetField(ref m_queuedCallsCount, value);
        }

        /// <summary>
        /// A replacement series set through this property is not seeded by this class, unlike the
        /// ones built in the constructor.
        /// </summary>
        public ChartObservableCollection OnlineLiveData
        {
            get => m_onlineLiveData;
            set => SetField(ref m_onlineLiveData, value);
        }

        public ChartObservableCollection ActiveCallsLiveData
        {
            get => m_activeCallsLiveData;
            set => SetField(ref m_activeCallsLiveData, value);
        }

        public ChartObservableCollection QueuedCallsLiveData
        {
            get => m_queuedCallsLiveData;
            set => SetField(ref m_queuedCallsLiveData, value);
        }

        #endregion

        public DashboardWidgetVm()
        {
            // Seed every chart with 60 zero points so the one-minute window is full from the
            // start. Each AddNew keeps the series at Limit + 1 points.
            for (var i = 0; i < 60; i++)
            {
                // Tracing one series from LastArgument 0: the first call adds (1,0),(2,0); the
                // second gives (1,0),(2,0),(3,0); after 60 calls it holds 61 points at arguments 1
                // through 61, with LastArgument 60.
                OnlineLiveData.AddNew(0);
                ActiveCallsLiveData.AddNew(0);
                QueuedCallsLiveData.AddNew(0);
            }
        }

        /// <summary>
        /// Called by both visibility setters when the hidden map held the selection, and public so
        /// outside code can also clear the details panel.
        /// </summary>
        public void ResetSelectedItem()
        {
            // Writes the field directly because the SelectedTreeMapItem setter refuses null.
            m_selectedTreeMapItem = null;
            // The name is passed explicitly because CallerMemberName would supply
            // ResetSelectedItem here.
            OnPropertyChanged(nameof(SelectedTreeMapItem));
        }

        #region ISerializableXml

        /// <summary>
        /// Written into every saved document, and 1.0 is also the only version OnDeserialize reads
        /// back.
        /// </summary>
        public Version GetVersion()
        {
            return new Version(1, 0);
        }

        /// <summary>
        /// title becomes the root element name, so it must be a valid XML name or CreateElement
        /// throws an XmlException before anything is written.
        /// </summary>
        public string SerializeXml(string title)
        {
            var doc = new XmlDocument();
            var node = doc.CreateElement(title);
            doc.AppendChild(node);
            Serialize(node);

            return Xml_Helper.SerializeXml(doc);
        }

        /// <summary>
        /// Expects the root element written by SerializeXml to be the first child of the loaded
        /// document.
        /// </summary>
        public void DeserializeXml(string source)
        {
            try
            {
                // Any malformed or unreadable layout is swallowed, leaving the current values in
                // place.
                var node = Xml_Helper.LoadXmlDocum(source).FirstChild;
                Deserialize((XmlElement)node);
            }
            catch { }
        }

        public void Serialize(XmlElement node)
        {
            // Version is written ahead of the other values so Deserialize can choose the reader
            // before touching them.
            Xml_Helper.AddValue(node, "Version", GetVersion());
            OnSerialize(node);
        }

        public void Deserialize(XmlElement node)
        {
            // A missing Version element is read as 1.0, which is the only version OnDeserialize
            // handles.
            var version = Xml_Helper.GetValueVersion(node, "Version", new Version(1, 0));
            OnDeserialize(node, version);
        }

        public void OnSerialize(XmlNode node)
        {
            // Each GridLength is written as its own small XML document with its value and unit.
            string SaveGridLength(GridLength length, string s)
            {
                var doc = new XmlDocument();
                var tmpNode = doc.CreateElement(s);
                doc.AppendChild(tmpNode);
                // The casts to double? and Enum choose which Xml_Helper.AddValue overload runs for
                // each part of the length.
                Xml_Helper.AddValue(tmpNode, "value", (double?)length.Value);
                Xml_Helper.AddValue(tmpNode, "unit", (Enum)length.GridUnitType);
                return Xml_Helper.SerializeXml(doc);
            }

            // The flags are cast to bool? so the nullable overload of AddValue is used; the
            // counters, ranges and data collections are not written.
            Xml_Helper.AddValue(node, "ShowRadiosPerSite", (bool?)ShowRadiosPerSite);
            Xml_Helper.AddValue(node, "ShowRadiosPerGroup", (bool?)ShowRadiosPerGroup);
            Xml_Helper.AddValue(node, "IsVerticalTreeMapsLayout", (bool?)IsVerticalTreeMapsLayout);

            // SaveGridLength is passed as the conversion for each of the six lengths, so each is
            // stored with its own value and unit.
            Xml_Helper.AddValue(node, "MainLeftColumnWidth", MainLeftColumnWidth, SaveGridLength);
            Xml_Helper.AddValue(node, "MainRightColumnWidth", MainRightColumnWidth, SaveGridLength);
            Xml_Helper.AddValue(node, "TreeMapFirstColumnWidth", TreeMapFirstColumnWidth, SaveGridLength);
            Xml_Helper.AddValue(node, "TreeMapSecondColumnWidth", TreeMapSecondColumnWidth, SaveGridLength);
            Xml_Helper.AddValue(node, "TreeMapFirstRowHeight", TreeMapFirstRowHeight, SaveGridLength);
            Xml_Helper.AddValue(node, "TreeMapSecondRowHeight", TreeMapSecondRowHeight, SaveGridLength);
        }

        public void OnDeserialize(XmlNode node, Version version)
        {
            // Any other version is silently ignored and the defaults stay.
            if (version.Major == 1 && version.Minor == 0)
                Deserialize_V1_0(node);
        }

        /// <summary>
        /// Every read passes the current property value as its fallback, so an element missing from
        /// the document leaves that property unchanged.
        /// </summary>
        private void Deserialize_V1_0(XmlNode node)
        {
            GridLength LoadGridLength(XmlElement element)
            {
                var value = Xml_Helper.GetSimpleValueDouble(element, "value", 1);
                // The saved unit is not read back; every restored length is Star. A saved value of
                // 2 therefore loads as 2*, and a missing value loads as 1*.
                var type = GridUnitType.Star;
                return new GridLength(value, type);
            }

            // The site flag is restored before the group flag. If a document holds false for both,
            // the second setter refuses and the group map stays visible.
            ShowRadiosPerSite = Xml_Helper.GetSimpleValueBool(node, "ShowRadiosPerSite", ShowRadiosPerSite);
            ShowRadiosPerGroup = Xml_Helper.GetSimpleValueBool(node, "ShowRadiosPerGroup", ShowRadiosPerGroup);
            IsVerticalTreeMapsLayout = Xml_Helper.GetSimpleValueBool(node, "IsVerticalTreeMapsLayout", IsVerticalTreeMapsLayout);

            // Restored lengths go through the setters, which raise PropertyChanged only when the
            // loaded length differs from the current one.
            MainLeftColumnWidth = Xml_Helper.GetObject(node, "MainLeftColumnWidth", LoadGridLength, () => MainLeftColumnWidth);
            MainRightColumnWidth = Xml_Helper.GetObject(node, "MainRightColumnWidth", LoadGridLength, () => MainRightColumnWidth);
            TreeMapFirstColumnWidth = Xml_Helper.GetObject(node, "TreeMapFirstColumnWidth", LoadGridLength, () => TreeMapFirstColumnWidth);
            TreeMapSecondColumnWidth = Xml_Helper.GetObject(node, "TreeMapSecondColumnWidth", LoadGridLength, () => TreeMapSecondColumnWidth);
            TreeMapFirstRowHeight = Xml_Helper.GetObject(node, "TreeMapFirstRowHeight", LoadGridLength, () => TreeMapFirstRowHeight);
            TreeMapSecondRowHeight = Xml_Helper.GetObject(node, "TreeMapSecondRowHeight", LoadGridLength, () => TreeMapSecondRowHeight);
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the property name when this is called from a setter, as
        /// SetField does.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The caller's name reaches OnPropertyChanged through CallerMemberName, so each setter
        /// notifies under its own property name without naming it.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Equal values raise no PropertyChanged and return false. Callers use the false result
            // to skip side effects.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }

    /// <summary>
    /// Returning itself from ProvideValue lets XAML use the converter inline without declaring a
    /// resource; each inline use creates its own instance.
    /// </summary>
    class DeviceTypeToIconConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-DeviceType input leaves the target unchanged. Unlisted enum values fall through
            // to the unknown icon.
            if (value is DeviceType)
            {
                switch ((DeviceType)value)
                {
                    case DeviceType.WaveDevice:
                        // Icons are looked up in the theme that is current at conversion time, so
                        // a later theme switch affects only later conversions.
                        return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_waveDevice"];
                    case DeviceType.DataGw:
                        return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_DataGw"];
                    case DeviceType.Application:
                        return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Application"];
                    case DeviceType.Radio:
                    // Radio, CmbProxyRadio and VirtualId share a single icon.
                    case DeviceType.CmbProxyRadio:
                    case DeviceType.VirtualId:
                        return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Radio_simple"];
                    case DeviceType.Unknown:
                    default:
                        return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_radio_unknown"];
                }
            }
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack throws, so this converter can only serve one-way bindings.
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Same markup-extension pattern as DeviceTypeToIconConverter, applied to filtering collections
    /// of IMonitoringObject.
    /// </summary>
    internal class MonObjCollectionFilterConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IEnumerable<IMonitoringObject> collection)
            {
                // A missing or unlisted status parameter returns the whole collection unfiltered.
                if (parameter is StatusType resultStatus)
                {
                    // The parameter must be a boxed StatusType, for example from x:Static; a plain
                    // string from XAML fails the pattern test and yields the unfiltered
                    // collection.
                    switch (resultStatus)
                    {
                        // Offline is matched to the CRITICAL view state, not to a state named
                        // offline.
                        case StatusType.Offline: return collection.Where(x => x.ViewState == GALVETIX.Watch.Objects.Rest.Data.Parts.ViewState.CRITICAL);
                        // Where returns a lazy sequence that is evaluated whenever the binding
                        // target enumerates it, not a filtered copy taken at conversion time.
                        case StatusType.Normal: return collection.Where(x => x.ViewState == GALVETIX.Watch.Objects.Rest.Data.Parts.ViewState.NORMAL);
                        case StatusType.Minor: return collection.Where(x => x.ViewState == GALVETIX.Watch.Objects.Rest.Data.Parts.ViewState.MINOR);
                        case StatusType.Major: return collection.Where(x => x.ViewState == GALVETIX.Watch.Objects.Rest.Data.Parts.ViewState.MAJOR);
                    }
                }
                // The input instance itself is returned here, not a copy.
                return collection;
            }
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack throws here too, so this converter is also limited to one-way bindings.
            throw new NotImplementedException();
        }
    }
}
