/*
 * An exception type with no members of its own. Each constructor forwards to the matching
 * Exception constructor. The protected SerializationInfo constructor lets the Serializable-marked
 * type be rebuilt during deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace GALVETIX.CompositeConsole.FrameworkPart.Panels.FooterPanel.FullOuterJoin
{
    /// <summary>
    /// Исключение связанное с дубликатом в <see cref="JoinHelper"/>
    /// </summary>
    [Serializable]
    public class FullOuterJoinDuplicateException : Exception
    {
        public FullOuterJoinDuplicateException()
        { }

        public FullOuterJoinDuplicateException(string message) : base(message)
        { }

        public FullOuterJoinDuplicateException(string message, Exception inner) : base(message, inner)
        { }
        
        protected FullOuterJoinDuplicateException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }
    }
}
