/*
 * Adapts an IChildrenSelector to the DevExpress grid's IChildNodesSelector so one child-selection
 * logic can drive a tree list; the adapter only forwards calls.
 */
using System.Collections;
using DevExpress.Xpf.Grid;
using GALVETIX.Tree.WPF.Utils;

namespace GALVETIX.Tree.WPF
{
    public static class ConverterExtension
    {
        class SelectorConverter : IChildNodesSelector
        {
            private readonly IChildrenSelector m_selector;

            public SelectorConverter(IChildrenSelector selector)
            {
                m_selector = selector;
            }

            public IEnumerable SelectChildren(object item)
            {
                return m_selector.SelectChildren(item);
            }
        }

        /// <summary>
        /// Each call makes a new adapter; a null source is accepted here and fails only when
        /// SelectChildren runs.
        /// </summary>
        public static IChildNodesSelector Convert(this IChildrenSelector source)
        {
            return new SelectorConverter(source);
        }
    }
}
