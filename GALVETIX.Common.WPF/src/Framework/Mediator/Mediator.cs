using System;
using System.Collections.Generic;
using System.Linq;

namespace GALVETIX.Common.WPF.Framework.Mediator
{
    /// <summary>
    /// Passes messages between parts that do not know each other. A handler is registered under a
    /// key (an event name, or a pair of a container and an event name); a message sent under the
    /// key reaches every handler of the key whose parameter type fits the message.
    /// </summary>
    public class Mediator
    {
        private readonly Dictionary<object, List<Delegate>> m_handlers = new Dictionary<object, List<Delegate>>();
        private readonly object m_lock = new object();

        public static Mediator Instance { get; } = new Mediator();

        public void RegisterHandler<T>(object key, Action<T> handler)
        {
            Register(key, handler);
        }

        /// <summary>
        /// Registers a handler that answers questions asked with <see cref="AskColleagues{T,TResult}"/>.
        /// </summary>
        public void RegisterHandler<T, TResult>(object key, Func<T, TResult> handler)
        {
            Register(key, handler);
        }

        public void UnregisterHandler<T>(object key, Action<T> handler)
        {
            Unregister(key, handler);
        }

        public void UnregisterHandler<T, TResult>(object key, Func<T, TResult> handler)
        {
            Unregister(key, handler);
        }

        /// <summary>
        /// Sends the message to the handlers of the key that take it; false when none took it.
        /// </summary>
        public bool NotifyColleagues<T>(object key, T message)
        {
            var handled = false;
            foreach (var handler in GetHandlers(key))
            {
                if (handler is Action<T> action)
                {
                    action(message);
                    handled = true;
                }
                else if (IsAction(handler) && Accepts(handler, message))
                {
                    handler.DynamicInvoke(message);
                    handled = true;
                }
            }
            return handled;
        }

        /// <summary>
        /// The answers of the handlers of the key that answer this kind of question.
        /// </summary>
        public IEnumerable<TResult> AskColleagues<T, TResult>(object key, T question)
        {
            var answers = new List<TResult>();
            foreach (var handler in GetHandlers(key))
            {
                if (handler is Func<T, TResult> func)
                    answers.Add(func(question));
                else if (!IsAction(handler) && handler.Method.ReturnType == typeof(TResult) && Accepts(handler, question))
                    answers.Add((TResult)handler.DynamicInvoke(question));
            }
            return answers;
        }

        private void Register(object key, Delegate handler)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            lock (m_lock)
            {
                List<Delegate> handlers;
                if (!m_handlers.TryGetValue(key, out handlers))
                    m_handlers[key] = handlers = new List<Delegate>();
                handlers.Add(handler);
            }
        }

        private void Unregister(object key, Delegate handler)
        {
            lock (m_lock)
            {
                List<Delegate> handlers;
                if (!m_handlers.TryGetValue(key, out handlers))
                    return;
                handlers.Remove(handler);
                if (handlers.Count == 0)
                    m_handlers.Remove(key);
            }
        }

        private List<Delegate> GetHandlers(object key)
        {
            lock (m_lock)
            {
                List<Delegate> handlers;
                return m_handlers.TryGetValue(key, out handlers) ? handlers.ToList() : new List<Delegate>();
            }
        }

        private static bool IsAction(Delegate handler)
        {
            return handler.Method.ReturnType == typeof(void);
        }

        private static bool Accepts(Delegate handler, object message)
        {
            var parameters = handler.Method.GetParameters();
            if (parameters.Length != 1)
                return false;
            var type = parameters[0].ParameterType;
            return message == null ? !type.IsValueType || Nullable.GetUnderlyingType(type) != null : type.IsInstanceOfType(message);
        }
    }
}
