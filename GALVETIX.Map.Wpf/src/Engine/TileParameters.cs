using System.Diagnostics.CodeAnalysis;
using GALVETIX.Map.Common.Tiles;

namespace GALVETIX.Map.Wpf.Engine
{
    /// <summary>
    /// Класс, содержащий параметры для тайлов 
    /// </summary>
    class TileParameters : TileParametersBase
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="environment">Среда загрузки тайла</param>
        public TileParameters(MapEnvironment environment)
            : base(environment)
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="environment">Среда загрузки тайла</param>
        /// <param name="zoom">Масштаб</param>
        /// <param name="tileX">Координата X</param>
        /// <param name="tileY">Координата Y</param>
        public TileParameters(MapEnvironment environment, int zoom, int tileX, int tileY)
            : base(environment, zoom, tileX, tileY)
        {
        }

        /// <summary>
        /// Создает тайл по заданным выше параметрам
        /// </summary>
        public override TileImageBase CreateTile()
        {
            // This is the only place here that creates the WPF TileImage, which is why its
            // constructor can stay internal.
            return new TileImage(this);
        }
    }
}
