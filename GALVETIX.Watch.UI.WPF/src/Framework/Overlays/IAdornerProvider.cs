using System;
using System.Windows;
using System.Windows.Documents;

namespace GALVETIX.Watch.UI.WPF.Framework.Overlays
{
    /// <summary>
    /// Disposable provider of an adorner and the element whose adorner layer shows it.
    /// </summary>
    public interface IAdornerProvider : IDisposable
    {
        /// <summary>
        /// Adorner to show
        /// </summary>
        Adorner Adorner { get; }
        /// <summary>
        /// If already created, use new or exist  
        /// </summary>
        bool IsAdornerCreated { get; }
        /// <summary>
        /// Layer Element
        /// </summary>
        UIElement AdornerLayerRelatedElement { get; }
    }
}
