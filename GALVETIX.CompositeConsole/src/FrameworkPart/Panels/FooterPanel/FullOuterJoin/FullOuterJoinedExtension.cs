using System;

namespace GALVETIX.CompositeConsole.FrameworkPart.Panels.FooterPanel.FullOuterJoin
{
    /// <summary>
    /// Расширение для <see cref="FullOuterJoined{TL,TR}"/>
    /// </summary>
    public static class FullOuterJoinedExtension
    {
        #region Direct Select
        /// <summary>
        /// Вызвать одну из функций обработки объединения, в зависимости от того с какой стороны объединения элемент
        /// </summary>
        /// <typeparam name="T">Т - результат обработки</typeparam>
        /// <typeparam name="TL">Таблица слева</typeparam>
        /// <typeparam name="TR">Таблица справа</typeparam>
        /// <param name="foj"><see cref="FullOuterJoined{TL,TR}"/></param>
        /// <param name="leftSelector">Обработчик если левая сторона</param>
        /// <param name="rightSelector">Обработчик если правая сторона</param>
        /// <returns></returns>
        public static T LeftOrRight<T, TL, TR>(this FullOuterJoined<TL,TR> foj, 
            Func<TL,T> leftSelector, Func<TR,T> rightSelector)
        {
            // Left wins when both sides are present. With no left, rightSelector runs even if the
            // right side is also absent, and it receives the default TR.
            return foj.LeftIsPresent ? leftSelector(foj.Left) : rightSelector(foj.Right);
        }

        /// <summary>
        /// Вызвать одну из функций обработки объединения, с правой стороны в присутствии правого элемента
        /// иначе с левой стороны
        /// </summary>
        /// <typeparam name="T">Т - результат обработки</typeparam>
        /// <typeparam name="TL">Таблица слева</typeparam>
        /// <typeparam name="TR">Таблица справа</typeparam>
        /// <param name="foj"><see cref="FullOuterJoined{TL,TR}"/></param>
        /// <param name="leftSelector">Обработчик левой стороны</param>
        /// <param name="rightSelector">Обработчик правой стороны</param>
        /// <returns></returns>
        public static T RightOrLeft<T, TL, TR>(this FullOuterJoined<TL, TR> foj,
            Func<TL, T> leftSelector, Func<TR, T> rightSelector)
        {
            // Mirror of LeftOrRight: right wins when both sides are present. With no right,
            // leftSelector receives Left even if it is absent.
            return foj.RightIsPresent ? rightSelector(foj.Right) : leftSelector(foj.Left);
        }
        #endregion

        #region Left and Right OrDefault
        /// <summary>
        /// Вернуть результат обработки <see cref="FullOuterJoined{TL,TR}.Left"/> или стандартное если <see cref="FullOuterJoined{TL,TR}.LeftIsPresent"/> недоступно
        /// </summary>
        /// <typeparam name="T">Т - результат обработки</typeparam>
        /// <typeparam name="TL">Таблица слева</typeparam>
        /// <typeparam name="TR">Таблица справа</typeparam>
        /// <param name="foj"><see cref="FullOuterJoined{TL,TR}"/></param> 
        /// <param name="leftSelector">Обработчик</param>
        /// <returns></returns>
        public static T LeftOrDefault<T,TL,TR>(this FullOuterJoined<TL,TR> foj, Func<TL,T> leftSelector)
        {
            // An absent side returns default(T) without calling the selector, which is null for
            // reference types and zero for numbers.
            if (!foj.LeftIsPresent) return default(T);
            return leftSelector(foj.Left);
        }

        /// <summary>
        /// Вернуть результат обработки <see cref="FullOuterJoined{TL,TR}.Right"/> или стандартное если <see cref="FullOuterJoined{TL,TR}.RightIsPresent"/> недоступно
        /// </summary>
        /// <typeparam name="T">Т - результат обработки</typeparam>
        /// <typeparam name="TL">Таблица слева</typeparam>
        /// <typeparam name="TR">Таблица справа</typeparam>
        /// <param name="foj"><see cref="FullOuterJoined{TL,TR}"/></param> 
        /// <param name="rightSelector">Обработчик</param>
        /// <returns></returns>
        public static T RightOrDefault<T,TL,TR>(this FullOuterJoined<TL,TR> foj, Func<TR,T> rightSelector)
        {
            if (!foj.RightIsPresent) return default(T);
            // Right is passed as stored, and RightIsPresent is the only guard.
            return rightSelector(foj.Right);
        }

        /// <summary>
        /// Вернуть результат обработки <see cref="FullOuterJoined{TL,TR}.Left"/> или новый объект если <see cref="FullOuterJoined{TL,TR}.LeftIsPresent"/> недоступно
        /// </summary>
        /// <typeparam name="T">Т - результат обработки</typeparam>
        /// <typeparam name="TL">Таблица слева</typeparam>
        /// <typeparam name="TR">Таблица справа</typeparam>
        /// <param name="foj"><see cref="FullOuterJoined{TL,TR}"/></param> 
        /// <param name="leftSelector">Обработчик</param>
        /// <returns></returns>
        public static T LeftOrNew<T,TL,TR>(this FullOuterJoined<TL,TR> foj, Func<TL,T> leftSelector) where T : class, new()
        {
            // new T() also replaces a null returned by the selector for a present left, so the
            // result is never null.
            return LeftOrDefault<T, TL, TR>(foj, leftSelector) ?? new T();
        }

        /// <summary>
        /// Вернуть результат обработки <see cref="FullOuterJoined{TL,TR}.Right"/> или новый объект если <see cref="FullOuterJoined{TL,TR}.RightIsPresent"/> недоступно
        /// </summary>
        /// <typeparam name="T">Т - результат обработки</typeparam>
        /// <typeparam name="TL">Таблица слева</typeparam>
        /// <typeparam name="TR">Таблица справа</typeparam>
        /// <param name="foj"><see cref="FullOuterJoined{TL,TR}"/></param> 
        /// <param name="rightSelector">Обработчик</param>
        /// <returns></returns>
        public static T RightOrNew<T,TL,TR>(this FullOuterJoined<TL,TR> foj, Func<TR,T> rightSelector) where T : class, new()
        {
            // Same as LeftOrNew: a null from the selector on a present right also becomes new T().
            return RightOrDefault<T, TL, TR>(foj, rightSelector) ?? new T();
        }
        #endregion
    }
}
