/*
 * Resolves a capability along a singly linked chain: As<T> returns the first element, starting
 * here and following Next, that is a T, and the shared Null element ends the walk by returning
 * itself if it is a T, or else the caller's default.
 */
namespace GALVETIX.Watch.Materials.Infrastructure.Chain
{
    public class ChainElement : IChainElement
    {
        protected ChainElement m_next;

        private class NullChainElement : ChainElement
        {
            public override T As<T>(T defaultValue)
            {
                return this as T ?? defaultValue;
            }
        }

        private static ChainElement s_null;

        public ChainElement(ChainElement next)
        {
            this.m_next = next;
        }

        public ChainElement Next
        {
            get { return this.m_next; }
            set { this.m_next = value; }
        }

        protected ChainElement() { }

        public static ChainElement Null
        {
            // Created on first read, then shared by every chain that links to it as its end.
            get { return s_null ?? (s_null = new NullChainElement()); }
        }

        public virtual T As<T>(T defaultValue) where T : class
        {
            return this as T ?? this.Forward(defaultValue);
        }

        public T Forward<T>(T defaultValue) where T : class
        {
            return this.m_next.As(defaultValue);
        }
    }
}
