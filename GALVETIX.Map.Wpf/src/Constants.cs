namespace GALVETIX.Map.Wpf
{

    /// <summary>
    /// Класс содержит константы
    /// </summary>

    public static class Constants
    {
        /// <summary> 
        /// Минимальная ширина панели
        /// </summary>
        public const int C_MIN_PANEL_WIDTH = 100;

        /// <summary> 
        /// Минимальная высота панели
        /// </summary>
        public const int C_MIN_PANEL_HEIGHT = 100;

        /// <summary> 
        /// Минимальный размер шрифта
        /// </summary>
        public const double C_MIN_FONT_SIZE = 1;

        /// <summary> 
        /// Максимальный размер шрифта
        /// </summary>
        public const double C_MAX_FONT_SIZE = 999;

        /// <summary> 
        /// Минимальная ширина окна
        /// </summary>
        public const int C_MIN_WINDOW_WIDTH = 400;

        /// <summary> 
        /// Минимальная высота окна
        /// </summary>
        public const int C_MIN_WINDOW_HEIGHT = 300;

        /// <summary> 
        /// Предельное кол-во элементов в дереве (после загрузки показывается расширитель узлов)
        /// </summary>
        public const int C_MAX_TREE_NODES_LIMIT = 100000;

    }
}
