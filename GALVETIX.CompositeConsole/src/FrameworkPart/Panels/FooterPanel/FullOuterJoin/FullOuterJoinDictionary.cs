using System.Collections.Generic;
using System.Linq;

namespace GALVETIX.CompositeConsole.FrameworkPart.Panels.FooterPanel.FullOuterJoin
{
    /// <summary>
    /// Представление разделенного на три элемента <see cref="FullOuterJoinDictionary{TLeft,TRight}"/>
    /// </summary>
    /// <typeparam name="TLeft">Таблица слева</typeparam>
    /// <typeparam name="TRight">Таблица справа</typeparam>
    public sealed class FullOuterJoinDictionary<TLeft, TRight>
    {
        /// <summary>
        /// Only states that occur get a key, so no stored array is ever empty. The Has flags and
        /// HasAny rely on this.
        /// </summary>
        private readonly Dictionary<States, FullOuterJoined<TLeft, TRight>[]> _dictionary;
        internal FullOuterJoinDictionary(IEnumerable<FullOuterJoined<TLeft, TRight>> source)
        {
            // A missing right side always means OnlyLeft, so an entry with neither side present is
            // filed as OnlyLeft. A missing left side means OnlyRight, and anything else is Both.
            // The source is enumerated once, here.
            _dictionary = source.GroupBy(f => !f.RightIsPresent ? States.OnlyLeft : !f.LeftIsPresent ? States.OnlyRight : States.Both)
                .ToDictionary(f => f.Key, f => f.ToArray());
        }

        /// <summary> 
        /// Получить список для определенного состояния
        /// </summary>
        /// <param name="state">Состояние</param>
        /// <returns></returns>
        private IEnumerable<FullOuterJoined<TLeft,TRight>> GetElements(States state)
        {
            var ret = _dictionary.GetDictionaryValueOrDefault(state);
            
            // An absent state yields an empty sequence, never null.
            return ret ?? Enumerable.Empty<FullOuterJoined<TLeft,TRight>>();
        }

        /// <summary>
        /// Элементы имеющиеся только в левой части объединения
        /// </summary>
        public IEnumerable<TLeft> LeftOnly => GetElements(States.OnlyLeft).Select(f => f.Left);
        /// <summary>
        /// Элементы имеющиеся только в правой части объединения
        /// </summary>
        public IEnumerable<TRight> RightOnly => GetElements(States.OnlyRight).Select(f => f.Right);
        /// <summary>
        /// Элементы имеющиеся в обоих частях объединения
        /// </summary>
        public IEnumerable<FullOuterJoined<TLeft,TRight>> Both => GetElements(States.Both);

        #region Invoke
        public delegate void LeftRightBothDelegate(IEnumerable<TLeft> lo, IEnumerable<TRight> ro, IEnumerable<FullOuterJoined<TLeft,TRight>> both);
        /// <summary>
        /// Вызвать обработчик для всех элментов разделенного набора
        /// </summary>
        /// <param name="action"><see cref="LeftRightBothDelegate"/></param>
        public FullOuterJoinDictionary<TLeft, TRight> Invoke(LeftRightBothDelegate action)
        {
            // All three sequences are passed every time, each possibly empty. The instance is
            // returned so calls can be chained.
            action(LeftOnly, RightOnly, Both);
            return this;
        }
        /// <summary>
        /// Вызвать обработчик для элментов из левой части объединения
        /// </summary>
        /// <param name="action"><see cref="System.Action{T}"/> where T - <see cref="TLeft"/></param>
        public FullOuterJoinDictionary<TLeft, TRight> InvokeLeftOnly(System.Action<TLeft> action)
        {
            // With no OnlyLeft entries the action is never called.
            foreach (var i in _dictionary.GetDictionaryValueOrDefault(States.OnlyLeft)
                ??Enumerable.Empty<FullOuterJoined<TLeft,TRight>>())
            {
                action(i.Left);
            }
            return this;
        }
        /// <summary>
        /// Вызвать обработчик для элментов из правой части объединения
        /// </summary>
        /// <param name="action"><see cref="System.Action{T}"/> where T - <see cref="TRight"/></param>
        public FullOuterJoinDictionary<TLeft, TRight> InvokeRightOnly(System.Action<TRight> action)
        {
            foreach (var i in _dictionary.GetDictionaryValueOrDefault(States.OnlyRight)
                ?? Enumerable.Empty<FullOuterJoined<TLeft,TRight>>())
            {
                action(i.Right);
            }
            return this;
        }

        /// <summary>
        /// Вызвать обработчик для элментов имеющихся с обоих частей объединения
        /// </summary>
        /// <param name="action"><see cref="System.Action{T1,T2}"/> where T1 - <see cref="TLeft"/> where T2 - <see cref="TRight"/></param>
        public FullOuterJoinDictionary<TLeft, TRight> InvokeBoth(System.Action<TLeft,TRight> action)
        {
            foreach (var i in _dictionary.GetDictionaryValueOrDefault(States.Both)
                ?? Enumerable.Empty<FullOuterJoined<TLeft,TRight>>())
            {
                action(i.Left, i.Right);
            }
            return this;
        }
        #endregion

        /// <summary>
        /// Флаг указывающий на наличие элементов в части объединения только слева
        /// </summary>
        public bool HasLeftOnly => _dictionary.ContainsKey(States.OnlyLeft);
        /// <summary>
        /// Флаг указывающий на наличие элементов в части объединения только справа
        /// </summary>
        public bool HasRightOnly => _dictionary.ContainsKey(States.OnlyRight);
        /// <summary>
        /// Флаг указывающий на наличие элементов в части объединения с обоих сторон
        /// </summary>
        public bool HasBoth => _dictionary.ContainsKey(States.Both);
        /// <summary>
        /// Флаг указывающий на наличие хотябы одного элемента в объединении
        /// </summary>
        public bool HasAny => _dictionary.Any();
        /// <summary>
        /// Полное количество элментов в объединении
        /// </summary>
        public int TotalCount => _dictionary.Values.SumOrDefault(f => f.Length);
    }
}
