namespace GALVETIX.CompositeConsole.FrameworkPart.Panels.FooterPanel.FullOuterJoin
{
    /// <summary>
    /// Часть объединения, в которой находится элемент <see cref="FullOuterJoined{TL,TR}"/>
    /// </summary>
    internal enum States
    {
        /// <summary> Только слева </summary>
        OnlyLeft,
        /// <summary> Только справа </summary>
        OnlyRight,
        /// <summary> С обеих сторон </summary>
        Both
    }
}
