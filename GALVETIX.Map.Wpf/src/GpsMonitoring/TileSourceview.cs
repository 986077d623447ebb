/*
 * Pairs a TileSourceEnum value with its enum name as caption, which ToString returns so lists
 * display the name.
 */
using GALVETIX.Map.Common.Options;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public class TileSourceview
    {
        public TileSourceEnum TileSource;
        public string Caption;

        public TileSourceview(TileSourceEnum item)
        {
            TileSource = item;
            Caption = item.ToString();
        }
        public override string ToString()
        {
            return Caption;
        }
    }
}
