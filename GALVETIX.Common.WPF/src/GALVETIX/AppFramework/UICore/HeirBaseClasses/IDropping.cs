using System.Windows;

namespace GALVETIX.AppFramework.UICore.HeirBaseClasses
{
    /// <summary>
    /// A widget dropped onto a container that shows its properties while it is edited.
    /// </summary>
    public interface IDropping
    {
        /// <summary>
        /// Template of the widget's property editor; null when it has none.
        /// </summary>
        DataTemplate PropertiesTemplate { get; }

        /// <summary>
        /// Name of the widget's kind, for the property editor.
        /// </summary>
        string GetTypeCaption();
    }
}
