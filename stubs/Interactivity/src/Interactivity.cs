// Stand-in for System.Windows.Interactivity (not served by a registry): the members this project calls.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Media.Animation;

namespace System.Windows.Interactivity
{
    /// <summary>Attaches to one object: OnAttached when attached, OnDetaching before it leaves. A Freezable held by
    /// its object's behaviors, so bindings on it find that object's DataContext, names and ancestors.</summary>
    public abstract class Behavior : Animatable
    {
        private readonly Type m_associatedType;
        private DependencyObject m_associatedObject;

        internal Behavior(Type associatedType)
        {
            m_associatedType = associatedType;
        }

        protected DependencyObject AssociatedObjectBase => m_associatedObject;

        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == m_associatedObject)
                return;
            if (m_associatedObject != null)
                throw new InvalidOperationException("The behavior is already attached to another object.");
            if (dependencyObject != null && !m_associatedType.IsInstanceOfType(dependencyObject))
                throw new InvalidOperationException("The behavior can't attach to " + dependencyObject.GetType().Name + ".");
            m_associatedObject = dependencyObject;
            if (dependencyObject != null)
                OnAttached();
        }

        public void Detach()
        {
            if (m_associatedObject == null)
                return;
            OnDetaching();
            m_associatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }

        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(GetType());
        }
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected Behavior() : base(typeof(T))
        {
        }

        protected T AssociatedObject => (T)AssociatedObjectBase;
    }

    /// <summary>The behaviors of one object: each added one is attached to it, each removed one detached.</summary>
    public sealed class BehaviorCollection : FreezableCollection<Behavior>
    {
        private readonly DependencyObject m_owner;
        private readonly List<Behavior> m_attached = new List<Behavior>();

        internal BehaviorCollection(DependencyObject owner)
        {
            m_owner = owner;
            ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }

        /// <summary>Detaches what left the collection (a Clear tells no items) and attaches what came.</summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var behavior in m_attached.Where(b => !Contains(b)).ToList())
            {
                m_attached.Remove(behavior);
                behavior.Detach();
            }
            // An instance added twice is attached once, and it stays attached until every copy has
            // left the collection. In this stub a second add of the same instance is accepted
            // without error, unlike System.Windows.Interactivity, whose behavior collection throws
            // InvalidOperationException for it.
            foreach (var behavior in this.Where(b => !m_attached.Contains(b)).ToList())
            {
                m_attached.Add(behavior);
                behavior.Attach(m_owner);
            }
        }

        protected override Freezable CreateInstanceCore()
        {
            return new BehaviorCollection(null);
        }
    }

    public static class Interaction
    {
        private static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction),
                new PropertyMetadata(null));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection(obj);
                obj.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
        }
    }
}
