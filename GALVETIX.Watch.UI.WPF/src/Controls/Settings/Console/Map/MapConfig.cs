/*
 * Holds one map view's display settings: tile options, glyph sizes, grouping, overlay toggles and
 * measurement system. Every real change raises PropertyChanged, so WPF bindings follow edits.
 * Values move between instances by writing one to XML and reading it back into another through
 * Update, so OnSerialize and DeserializeV1 must cover the same properties. Reading is ordered so
 * that SameGlyphSize is restored before GroupGlyphSize, whose getter depends on it. Equals
 * compares the settings one by one, with a tolerance for the overlap percent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;

using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Map.Common.Localization;
using GALVETIX.Map.Common.Options;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Services;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map
{
    public class MapConfig : GALVETIX.Watch.Objects.Config.Base.ConfigBase, 
        INotifyPropertyChanged
    {
        #region Private Variables

        /// <summary>
        /// By default the tile cache sits under the user's internet cache folder and OpenStreetMap
        /// tiles are used.
        /// </summary>
        private MapOptions m_mapOptions = new MapOptions
        {
            RootCacheDirectory = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache),
            TileSource = TileSourceEnum.OPEN_STREET_MAP,
            CustomMapName = Resources.MapConfigControl_DefaultMapName
        };
        private GlyphSize m_glyphSize  = GlyphSize.s32;
        private double m_groupOverlapPercent  = 0.1;
        private bool m_showPushpin  = true;
        private bool m_enableGroupping  = true;
        private bool m_sameGlyphSize  = true;
        /// <summary>
        /// Read only while SameGlyphSize is false; otherwise GroupGlyphSize reports GlyphSize.
        /// </summary>
        private GlyphSize m_groupGlyphSize  = GlyphSize.s32;
        private bool m_showPanZoomControl  = true;
        private string m_description;
        private MouseLaLoLocation m_showMouseLaLoLocation;
        private bool m_showGlobalGrid = false;
        private bool m_hideOverlappingLabels = false;
        private MeasurementSystemsEnum m_measurementSystem  = MeasurementSystemsEnum.Metric;
        #endregion //Private Variables

        #region Override ConfigBase

        /// <summary>
        /// Its major number selects the reader in OnDeserialize.
        /// </summary>
        public override Version GetVersion() => new Version(1, 0);
        public override GALVETIX.Watch.Objects.Config.Base.ConfigType Type => GALVETIX
            .Watch.Objects.Config.Base.ConfigType.MapLocalization;

        #endregion //Override ConfigBase

        #region Properties

        public MapOptions MapOptions
        {
            get => m_mapOptions;
            set => this.SetField(ref m_mapOptions, value);
        }

        public GlyphSize GlyphSize
        {
            get => m_glyphSize;
            set => this.SetField(ref m_glyphSize, value);
        }

        public double GroupOverlapPercent
        {
            get => m_groupOverlapPercent;
            set => this.SetField(ref m_groupOverlapPercent, value);
        }

        public bool ShowPushpin
        {
            get => m_showPushpin;
            set => this.SetField(ref m_showPushpin, value);
        }

        public bool EnableGroupping
        {
            get => m_enableGroupping;
            set => this.SetField(ref m_enableGroupping, value);
        }

        public bool SameGlyphSize
        {
            get => m_sameGlyphSize;
            set
            {
                // GroupGlyphSize's getter depends on this flag, so its change is announced too,
                // but only when the flag really changed.
                if (this.SetField(ref m_sameGlyphSize, value))
                {
                    OnPropertyChanged(nameof(GroupGlyphSize));
                }
            }
        }

        public GlyphSize GroupGlyphSize
        {
            get
            {
                // Example: with SameGlyphSize true and GlyphSize s32 this returns s32, whatever
                // the field holds. A value set here is still stored and shows up once the flag is
                // cleared.
                return SameGlyphSize
                    ? this.GlyphSize
                    : m_groupGlyphSize;
            }
            set => this.SetField(ref m_groupGlyphSize, value);
        }

        public bool ShowPanZoomControl
        {
            get => m_showPanZoomControl;
            set => this.SetField(ref m_showPanZoomControl, value);
        }

        public string Description
        {
            get => m_description;
            set => this.SetField(ref m_description, value);
        }

        public MouseLaLoLocation ShowMouseLaLoLocation
        {
            get => m_showMouseLaLoLocation;
            set => this.SetField(ref m_showMouseLaLoLocation, value);
        }

        public bool ShowGlobalGrid
        {
            get => m_showGlobalGrid;
            set => this.SetField(ref m_showGlobalGrid, value);
        }

        public bool HideOverlappingLabels
        {
            get => m_hideOverlappingLabels;
            set => this.SetField(ref m_hideOverlappingLabels, value);
        }

        /// <summary>
        /// Built anew on each read, so callers cannot alter the set that the MeasurementSystem
        /// setter checks against.
        /// </summary>
        public List<MeasurementSystemsEnum> AllowedMeasurementSystems 
        {
            get
            {
                return new List<MeasurementSystemsEnum>()
                {
                MeasurementSystemsEnum.Metric,
                MeasurementSystemsEnum.Imperial,
                MeasurementSystemsEnum.Nautical
                };
            }
        }

        public MeasurementSystemsEnum MeasurementSystem 
        {
            get => m_measurementSystem;
            set
            {
                // Values outside the allowed list, and repeats of the current value, are dropped
                // silently without a notification.
                if(m_measurementSystem != value && AllowedMeasurementSystems.Contains( value ))
                {
                    m_measurementSystem = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion //Properties

        #region Methods

        /// <summary>
        /// Copies every serialized setting from source into this instance by writing source to an
        /// XML element and reading that element back. It returns this for chaining, as in new
        /// MapConfig().Update(other). Source is fully written before reading starts, so handlers
        /// that change source during the read do not affect what is copied.
        /// </summary>
        public MapConfig Update(MapConfig source)
        {
            var doc = Xml_Helper.LoadXmlDocum(source.SerializeXml("src"));
            this.Deserialize((XmlElement)doc.FirstChild);
            return this;
        }

        public override void OnSerialize(XmlNode node)
        {
            Xml_Helper.AddValue(node, nameof(this.MapOptions), this.MapOptions);
            Xml_Helper.AddValue(node, nameof(this.GlyphSize), this.GlyphSize);
            Xml_Helper.AddValue(node, nameof(this.GroupOverlapPercent), this.GroupOverlapPercent);
            Xml_Helper.AddValue(node, nameof(this.ShowPushpin), this.ShowPushpin);
            Xml_Helper.AddValue(node, nameof(this.EnableGroupping), this.EnableGroupping);
            Xml_Helper.AddValue(node, nameof(this.SameGlyphSize), this.SameGlyphSize);
            // Written through the getter, so when SameGlyphSize is true the stored value is
            // GlyphSize rather than the hidden field.
            Xml_Helper.AddValue(node, nameof(this.GroupGlyphSize), GroupGlyphSize);
            Xml_Helper.AddValue(node, nameof(this.ShowPanZoomControl), this.ShowPanZoomControl);
            Xml_Helper.AddValue(node, nameof(this.Description), this.Description);
            Xml_Helper.AddValue(node, nameof(this.ShowMouseLaLoLocation), this.ShowMouseLaLoLocation);
            Xml_Helper.AddValue(node, nameof(this.ShowGlobalGrid), this.ShowGlobalGrid);
            Xml_Helper.AddValue(node, nameof(this.HideOverlappingLabels), this.HideOverlappingLabels);
            Xml_Helper.AddValue(node, nameof(this.MeasurementSystem), this.MeasurementSystem);
        }

        /// <summary>
        /// Major 0 reads nothing and keeps the current values; any major above 1 throws.
        /// </summary>
        public override void OnDeserialize(XmlNode node, Version version)
        {
            switch (version.Major)
            {
                case 0:
                    break;

                case 1:
                    DeserializeV1(node);
                    break;

                default:
                    throw new InvalidOperationException();
            }
        }
        /// <summary>
        /// Each reader except Description gets the current property value as its fallback. Every
        /// assignment goes through the setters, so changed values raise PropertyChanged and
        /// disallowed measurement systems are still dropped. SameGlyphSize is read before
        /// GroupGlyphSize, so the fallback passed for GroupGlyphSize already reflects the restored
        /// flag.
        /// </summary>
        private void DeserializeV1(XmlNode node)
        {
            this.MapOptions = Xml_Helper.GetXmlObjectOrDefault<MapOptions>(node,
                nameof(this.MapOptions));
            this.GlyphSize = Xml_Helper.GetValueEnum(node,
                nameof(this.GlyphSize), this.GlyphSize);
            this.GroupOverlapPercent = Xml_Helper.GetSimpleValueDouble(node,
                nameof(this.GroupOverlapPercent), this.GroupOverlapPercent);
            this.ShowPushpin = Xml_Helper.GetSimpleValueBool(node, 
                nameof(this.ShowPushpin), this.ShowPushpin);
            this.EnableGroupping = Xml_Helper.GetSimpleValueBool(node, 
                nameof(this.EnableGroupping), this.EnableGroupping);
            this.SameGlyphSize = Xml_Helper.GetSimpleValueBool(node, 
                nameof(this.SameGlyphSize), this.SameGlyphSize);
            this.GroupGlyphSize = Xml_Helper.GetValueEnum(node, 
                nameof(this.GroupGlyphSize), this.GroupGlyphSize);
            this.ShowPanZoomControl = Xml_Helper.GetSimpleValueBool(node, 
                nameof(this.ShowPanZoomControl), this.ShowPanZoomControl);
            // Unlike the other settings, Description gets a fixed fallback instead of its current
            // value.
            this.Description = Xml_Helper.GetValueStr(node, 
                nameof(this.Description), "");
            this.ShowMouseLaLoLocation = Xml_Helper.GetValueEnum(node,
                nameof(this.ShowMouseLaLoLocation), this.ShowMouseLaLoLocation);
            this.ShowGlobalGrid = Xml_Helper.GetSimpleValueBool(node,
                nameof(this.ShowGlobalGrid), this.ShowGlobalGrid);
            this.HideOverlappingLabels = Xml_Helper.GetSimpleValueBool(node,
                nameof(this.HideOverlappingLabels), this.HideOverlappingLabels);
            this.MeasurementSystem = Xml_Helper.GetValueEnum(node,
                nameof(this.MeasurementSystem), this.MeasurementSystem);
        }

        /// <summary>
        /// Only the XML form is supported; binary writing and reading throw.
        /// </summary>
        protected override void OnSerialize(BinaryWriter writer)
        {
            throw new NotSupportedException();
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            throw new NotSupportedException();
        }

        #endregion //Methods

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(
            [System.Runtime.CompilerServices.CallerMemberName]string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Stores the value and raises PropertyChanged, named after the calling property, only when
        /// the value differs by the type's default equality. The returned flag lets setters such as
        /// SameGlyphSize add further notifications.
        /// </summary>
        protected bool SetField<T>(ref T field, T value,
            [System.Runtime.CompilerServices.CallerMemberName]string propertyName = null)
        {
            if(EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion //INotifyPropertyChanged

        #region Overrides

        /// <summary>
        /// base.Equals must agree first; a null or non-MapConfig argument returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(base.Equals(obj) == false)
                return false;

            var config = obj as MapConfig;
            if(config == null)
                return false;

            // MapOptions are compared by their XML text under one shared element name, so two
            // distinct option objects with equal serialized content count as equal.
            if(this.MapOptions.SerializeXml("qwe") != config.MapOptions.SerializeXml("qwe"))
                return false;
            if(this.GlyphSize != config.GlyphSize)
                return false;
            // Overlap percents within 0.01 of each other count as equal, for example 0.10 and
            // 0.105.
            if(Math.Abs(this.GroupOverlapPercent - config.GroupOverlapPercent) > 0.01)
                return false;
            if(this.ShowPushpin != config.ShowPushpin)
                return false;
            if(this.EnableGroupping != config.EnableGroupping)
                return false;
            if(this.SameGlyphSize != config.SameGlyphSize)
                return false;
            // Compares getter values, so when SameGlyphSize is true on both sides, differing
            // hidden fields do not matter.
            if(this.GroupGlyphSize != config.GroupGlyphSize)
                return false;
            if(this.ShowPanZoomControl != config.ShowPanZoomControl)
                return false;
            if(this.Description != config.Description)
                return false;
            if(this.ShowMouseLaLoLocation != config.ShowMouseLaLoLocation)
                return false;
            if(this.ShowGlobalGrid   != config.ShowGlobalGrid )
                return false;
            if(this.HideOverlappingLabels   != config.HideOverlappingLabels )
                return false;
            if(this.MeasurementSystem   != config.MeasurementSystem )
                return false;

            return true;
        }

        #endregion //Overrides
    }
}
