using System;
using System.Drawing;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    /// <summary>
    /// A user-defined map icon: its name and the bitmaps for each size. The Guid is made with the
    /// object, so image files can be written under it before it is registered in MapHelper.
    /// </summary>
    public class CustomImage
    {
        /// <summary>
        /// Уникальный ид значка
        /// </summary>
        public Guid Guid { get; set; } = Guid.NewGuid();

        /// <summary>
        /// Имя значка
        /// </summary>
        public string Name { get; set; }

        public Bitmap Image16 { get; set; }
        public Bitmap Image24Tree { get; set; }
        public Bitmap Image24 { get; set; }
        public Bitmap Image32 { get; set; }
        public Bitmap Image48 { get; set; }
    }
}
