/*
 * Lists the three unit systems and pairs each with a localized caption for a selection list.
 */
using System.Collections.Generic;

using GALVETIX.Map.Common.Localization;

namespace GALVETIX.Map.Common.Options
{
    /// <summary>
    /// Система единиц для линейки и расстояний.
    /// </summary>
    public enum MeasurementSystemsEnum
    {
        /// <summary>
        /// MapConfiguration.XmlSaveToFile writes these numbers, so changing them changes the
        /// meaning of saved files.
        /// </summary>
        Metric = 0,
        Imperial = 1,
        Nautical = 2,
    }

    /// <summary>
    /// Элемент списка выбора системы единиц: Caption is shown, Value is bound.
    /// </summary>
    public class MeasurementSystemItem
    {
        public MeasurementSystemItem(MeasurementSystemsEnum value, string caption)
        {
            Value = value;
            Caption = caption;
        }

        public MeasurementSystemsEnum Value { get; private set; }

        public string Caption { get; private set; }

        /// <summary>
        /// Builds a new list on every call, in Metric, Imperial, Nautical order, reading the
        /// captions from Configuration_Loca at that moment.
        /// </summary>
        public static List<MeasurementSystemItem> GetValuesList()
        {
            return new List<MeasurementSystemItem>
            {
                new MeasurementSystemItem(MeasurementSystemsEnum.Metric, Configuration_Loca.MeasurementMetric),
                new MeasurementSystemItem(MeasurementSystemsEnum.Imperial, Configuration_Loca.MeasurementImperial),
                new MeasurementSystemItem(MeasurementSystemsEnum.Nautical, Configuration_Loca.MeasurementNautical),
            };
        }

        /// <summary>
        /// Anything that formats an item through ToString shows its caption rather than the type
        /// name.
        /// </summary>
        public override string ToString()
        {
            return Caption;
        }
    }
}
