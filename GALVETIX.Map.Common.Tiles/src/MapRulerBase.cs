using System;
using System.Globalization;

using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Common.Options;

namespace GALVETIX.Map.Common.Tiles
{
    /// <summary>
    /// Масштабная линейка: a round distance (1, 2 or 5 times a power of ten) in the units of the
    /// map's measurement system, at most C_MAX_WIDTH pixels long, in the lower left corner.
    /// </summary>
    public class MapRulerBase
    {
        const int C_MAX_WIDTH = 120;
        const int C_MARGIN = 10;

        protected readonly MapRenderBase m_mapRender;

        public int m_x1;
        public int m_x2;
        public int m_y;

        private double m_distance;
        private string m_unit;

        public MapRulerBase(MapRenderBase mapRender)
        {
            m_mapRender = mapRender;
        }

        /// <summary>
        /// Places the ruler for the current view; false when the centre of the view is off the map.
        /// </summary>
        public bool calc()
        {
            MapCentre centre = m_mapRender.Centre;
            GeoPoint left = m_mapRender.PointToGeo(centre.ControlCentreX - C_MAX_WIDTH / 2, centre.ControlCentreY);
            GeoPoint right = m_mapRender.PointToGeo(centre.ControlCentreX + C_MAX_WIDTH / 2, centre.ControlCentreY);
            if (!left.IsDefined || !right.IsDefined)
                return false;

            double metersPerPixel = TilesCalculator.CalculateDistance(left.Latitude, left.Longitude, right.Latitude, right.Longitude) / C_MAX_WIDTH;
            if (metersPerPixel <= 0)
                return false;

            double unitMeters, smallUnitMeters;
            string unit, smallUnit;
            getUnits(m_mapRender.Flags.MeasurementSystem, out unitMeters, out unit, out smallUnitMeters, out smallUnit);

            double maxMeters = metersPerPixel * C_MAX_WIDTH;
            if (maxMeters < unitMeters)
            {
                unitMeters = smallUnitMeters;
                unit = smallUnit;
            }

            m_distance = roundDown(maxMeters / unitMeters);
            m_unit = unit;

            int width = (int)Math.Round(m_distance * unitMeters / metersPerPixel);
            m_x1 = C_MARGIN;
            m_x2 = C_MARGIN + width;
            m_y = centre.ControlHeight - C_MARGIN;
            return width > 0;
        }

        /// <summary>
        /// Текст линейки, e.g. "500 m" or "2 km".
        /// </summary>
        public string getText()
        {
            return m_distance.ToString("0.###", CultureInfo.CurrentCulture) + " " + m_unit;
        }

        static void getUnits(MeasurementSystemsEnum system, out double unitMeters, out string unit, out double smallUnitMeters, out string smallUnit)
        {
            switch (system)
            {
                case MeasurementSystemsEnum.Imperial:
                    unitMeters = 1609.344; unit = "mi";
                    smallUnitMeters = 0.3048; smallUnit = "ft";
                    break;
                case MeasurementSystemsEnum.Nautical:
                    unitMeters = 1852; unit = "NM";
                    smallUnitMeters = 1; smallUnit = "m";
                    break;
                default:
                    unitMeters = 1000; unit = "km";
                    smallUnitMeters = 1; smallUnit = "m";
                    break;
            }
        }

        /// <summary>
        /// Largest 1, 2 or 5 times a power of ten not above value.
        /// </summary>
        static double roundDown(double value)
        {
            double power = Math.Pow(10, Math.Floor(Math.Log10(value)));
            double mantissa = value / power;
            if (mantissa >= 5)
                return 5 * power;
            if (mantissa >= 2)
                return 2 * power;
            return power;
        }
    }
}
