namespace GALVETIX.CompositeConsole.FrameworkPart.Panels.FooterPanel.FullOuterJoin
{
    /// <summary>
    /// Результат объеденения по запросу full outer join
    /// </summary>
    /// <typeparam name="TL">Таблица слева</typeparam>
    /// <typeparam name="TR">Таблица справа</typeparam>
    public struct FullOuterJoined<TL, TR>
    {
        /// <summary>
        /// Указатель на наличие элемента со стороны <see cref="Left"/>
        /// </summary>
        public bool LeftIsPresent { get; set; }
        /// <summary>
        /// Указатель на наличие элемента со стороны <see cref="Right"/>
        /// </summary>
        public bool RightIsPresent { get; set; }
        /// <summary>
        /// Таблица слева
        /// </summary>
        public TL Left { get; set; }
        /// <summary>
        /// Таблица справа
        /// </summary>
        public TR Right { get; set; }
    }
}
