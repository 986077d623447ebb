using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace GALVETIX.Watch.Objects.TrboSystem
{
    /// <summary>
    /// Base class for Data objects.
    /// Implements INotifyPropertyChanged interface and IDisposable interface.
    /// </summary>
    public abstract class ObservableObject : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Display name property
        /// </summary>
        public string DisplayName { get; set; } = string.Empty;
        /// <summary>
        /// .ctor
        /// </summary>
        protected ObservableObject()
        {
        }

        /// <summary>
        /// Only in Debug mode checks, if object with this property is able to refresh view 
        /// when Property changed event fired.
        /// </summary>
        /// <param name="propertyName">name of property</param>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            // Verify that the property name matches a real,  
            // public, instance property on this object. 
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                string msg = "Invalid property name: " + propertyName;
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised when a property on this object has a new value.
        /// </summary>
        /// <param name="propertyName">name of property, which value changed</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Checks if a property already matches a desired value.  
        /// Sets the property and notifies listeners only when necessary.  
        /// </summary>
        /// <typeparam name="T">Type of the property.</typeparam>
        /// <param name="field">Reference to a property with both getter and setter.</param>
        /// <param name="value">Desired value for the property.</param>
        /// <param name="propertyName">Name of the property used to notify listeners.  
        /// This value is optional and can be provided automatically when invoked from compilers that 
        /// support CallerMemberName.</param>
        /// <returns>True if value was changed, false if the property already had the desired value.</returns>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Uses the default equality comparer, so a reference type with no Equals override only
            // counts as unchanged when it is the same instance. No event is raised when the value
            // is equal.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Standart Dispose method
        /// </summary>
        public void Dispose()
        {
            // Does not call GC.SuppressFinalize; all cleanup lives in OnDispose overrides.
            this.OnDispose();
        }

        /// <summary>
        /// Virtual method, invoked by Dispose.
        /// Derived classes should override this method.
        /// </summary>
        protected virtual void OnDispose() { }

        #endregion
    }
}
