using System;
using System.ComponentModel;
using System.Windows;

namespace GALVETIX.Common.WPF.Helpers
{
    /// <summary>
    /// Watches a dependency property of an object from outside the object.
    /// </summary>
    public static class PropertyWatcher
    {
        /// <summary>
        /// Calls the handler with the old and the new value whenever the property of the object
        /// changes, until the returned handle is disposed.
        /// </summary>
        public static IDisposable WatchProperty(this DependencyObject obj, DependencyProperty property, DependencyPropertyChangedEventHandler handler)
        {
            return new WatchUnit(obj, property, handler);
        }

        private sealed class WatchUnit : IDisposable
        {
            private readonly DependencyObject m_obj;
            private readonly DependencyProperty m_property;
            private readonly DependencyPropertyChangedEventHandler m_handler;
            private readonly DependencyPropertyDescriptor m_descriptor;
            private object m_value;

            public WatchUnit(DependencyObject obj, DependencyProperty property, DependencyPropertyChangedEventHandler handler)
            {
                m_obj = obj;
                m_property = property;
                m_handler = handler;
                m_value = obj.GetValue(property);
                m_descriptor = DependencyPropertyDescriptor.FromProperty(property, obj.GetType());
                m_descriptor.AddValueChanged(obj, OnValueChanged);
            }

            private void OnValueChanged(object sender, EventArgs e)
            {
                var oldValue = m_value;
                m_value = m_obj.GetValue(m_property);
                m_handler(m_obj, new DependencyPropertyChangedEventArgs(m_property, oldValue, m_value));
            }

            public void Dispose()
            {
                m_descriptor.RemoveValueChanged(m_obj, OnValueChanged);
            }
        }
    }
}
