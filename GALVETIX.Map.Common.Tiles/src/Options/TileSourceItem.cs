/*
 * Wraps one TileSourceEnum value as a list item whose Name and ToString both give the enum
 * member's name, so a list can show the item as it is.
 */
namespace GALVETIX.Map.Common.Options
{
    /// <summary>
    /// Элемент списка источников тайлов.
    /// </summary>
    public class TileSourceItem
    {
        public TileSourceItem(TileSourceEnum webTileSource)
        {
            WebTileSource = webTileSource;
        }

        public TileSourceEnum WebTileSource { get; private set; }

        public string Name
        {
            get { return WebTileSource.ToString(); }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
