/*
 * Base for requests: each subclass names its command and writes and reads its own body. Callers
 * can mark a request cancelled or abandoned, and subclasses react through the OnCancel and
 * OnAbandon hooks.
 */
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands
{
    /// <summary>
    /// Base request object
    /// </summary>
    public abstract class RequestBase : ISerializableObject
    {
        public abstract CommandEnum Command { get; }
        public abstract void Serialize(BinaryWriter writer);

        public abstract void Deserialize(BinaryReader reader);

        /// <summary>
        /// Flag indicates the operation was cancelled
        /// </summary>
        public bool IsCancelled { get; private set; }

        /// <summary>
        /// Request cancellation
        /// </summary>
        public void Cancel()
        {
            // The flag is set before the hook runs, so OnCancel already sees IsCancelled as true.
            // Abandon sets the same flag, so IsCancelled alone does not tell the two apart.
            IsCancelled = true;
            OnCancel();
        }

        /// <summary>
        /// Request abandoning
        /// </summary>
        public void Abandon()
        {
            IsCancelled = true;
            OnAbandon();
        }

        protected virtual void OnCancel()
        {
        }

        protected virtual void OnAbandon()
        {
        }

        public virtual string Dump()
        {
            return ToString();
        }
    }
}
