using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace GALVETIX.Common.WPF.AttachedBehaviours
{
    /// <summary>
    /// Behaviour attached to an element, at most one of each kind an element. The behaviour holds
    /// its element by a weak reference, so that it does not keep the element alive.
    /// </summary>
    public abstract class FrameworkElementAttachedBehaviourBaseWr<TElement> where TElement : FrameworkElement
    {
        private static readonly DependencyProperty BehavioursProperty =
            DependencyProperty.RegisterAttached("Behaviours", typeof(List<FrameworkElementAttachedBehaviourBaseWr<TElement>>),
                typeof(FrameworkElementAttachedBehaviourBaseWr<TElement>), new PropertyMetadata(null));

        private readonly WeakReference<TElement> m_element;

        protected FrameworkElementAttachedBehaviourBaseWr(TElement element)
        {
            m_element = new WeakReference<TElement>(element);
        }

        /// <summary>
        /// The element; null once it has been collected.
        /// </summary>
        protected TElement Element
        {
            get
            {
                TElement element;
                return m_element.TryGetTarget(out element) ? element : null;
            }
        }

        protected abstract void OnAttach();

        protected abstract void OnDetach();

        /// <summary>
        /// Attaches a behaviour of the kind to the element, unless it has one already.
        /// </summary>
        public static void Attach<TBehaviour>(TElement element) where TBehaviour : FrameworkElementAttachedBehaviourBaseWr<TElement>
        {
            var behaviours = (List<FrameworkElementAttachedBehaviourBaseWr<TElement>>)element.GetValue(BehavioursProperty);
            if (behaviours == null)
            {
                behaviours = new List<FrameworkElementAttachedBehaviourBaseWr<TElement>>();
                element.SetValue(BehavioursProperty, behaviours);
            }
            if (behaviours.OfType<TBehaviour>().Any())
                return;
            var behaviour = (TBehaviour)Activator.CreateInstance(typeof(TBehaviour), element);
            behaviours.Add(behaviour);
            behaviour.OnAttach();
        }

        /// <summary>
        /// The element's behaviour of the kind; null when it has none.
        /// </summary>
        public static TBehaviour Get<TBehaviour>(TElement element) where TBehaviour : FrameworkElementAttachedBehaviourBaseWr<TElement>
        {
            var behaviours = (List<FrameworkElementAttachedBehaviourBaseWr<TElement>>)element.GetValue(BehavioursProperty);
            return behaviours?.OfType<TBehaviour>().FirstOrDefault();
        }

        /// <summary>
        /// Detaches the element's behaviour of the kind, if it has one.
        /// </summary>
        public static void Detach<TBehaviour>(TElement element) where TBehaviour : FrameworkElementAttachedBehaviourBaseWr<TElement>
        {
            var behaviours = (List<FrameworkElementAttachedBehaviourBaseWr<TElement>>)element.GetValue(BehavioursProperty);
            var behaviour = behaviours?.OfType<TBehaviour>().FirstOrDefault();
            if (behaviour == null)
                return;
            behaviours.Remove(behaviour);
            behaviour.OnDetach();
        }
    }
}
