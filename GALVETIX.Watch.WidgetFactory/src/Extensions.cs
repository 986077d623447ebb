using System.Collections.Generic;
using GALVETIX.Common.WPF.Framework.Commands.AsyncCommand;
using System.Windows.Input;

namespace GALVETIX.Watch.WidgetFactory
{
    /// <summary>
    /// Helper extensions for equality comparers and commands.
    /// </summary>
    public static class Extensions
    {
        #region EqualityComparer

        /// <summary>
        /// Converts a <see cref="IEqualityComparer{T}"/> to 
        /// one that can be used covariantly
        /// </summary>
        /// <typeparam name="T">The type being compared, as declared;
        /// this must derived from TBase</typeparam>
        /// <typeparam name="TBase">The base type that is
        /// to be compared</typeparam>
        /// <param name="ec">The source equality-comparer</param>
        /// <returns>A covariant <see cref="IEqualityComparer{T}"/> instance</returns>
        public static IEqualityComparer<TBase> Convert<T, TBase>(this IEqualityComparer<T> ec) where T : TBase
        {
            return new EqualityConverter<TBase, T>(ec);
        }

        // note: while the EqualityConverter type is not visible
        // the method Convert above will create an instance
        // that is visible to the caller

        /// <summary>
        /// Wraps another <see cref="IEqualityComparer{T}"/> so that 
        /// it can be used for the base type; the comparison
        /// is performed by the inner equality-comparer.
        /// </summary>
        private class EqualityConverter<TBase, T> : IEqualityComparer<TBase>
            where T : TBase
        {
            private readonly IEqualityComparer<T> m_comparer;
            public EqualityConverter(IEqualityComparer<T> comparer)
            {
                if (comparer == null) { throw new System.ArgumentNullException("comparer"); }
                m_comparer = comparer;
            }
            public bool Equals(TBase x, TBase y)
            {
                // The cast throws InvalidCastException when an argument is a TBase that is not a
                // T. Null reference values pass the cast unchanged.
                return m_comparer.Equals((T)x, (T)y);
            }
            public int GetHashCode(TBase obj)
            {
                return m_comparer.GetHashCode((T)obj);
            }
        }
        #endregion

        /// <summary>
        /// Returns null when the command is not an AsyncCommand&lt;T&gt;, so callers must check the
        /// result.
        /// </summary>
        public static AsyncCommand<T> AsAsyncCmd<T>(this ICommand cmd)
        {
            return cmd as AsyncCommand<T>;
        }
    }
}
