using System.Windows.Media;

namespace GALVETIX.Map.Wpf.Engine
{
    /// <summary>
    /// Этот интерфейс описывает пользовательский контент, используемый картой
    /// </summary>
    public interface IMapCustomContent
    {
        /// <summary>
        /// Процедура отображения на выбранной карте
        /// </summary>
        /// <param name="mapRender">отображение карты</param>
        /// <param name="drawingContext">контекст рисования</param>
        /// <param name="obj">объект рисования</param>
        void Draw(MapRender mapRender, DrawingContext drawingContext, object obj = null);
    }
}
