/*
 * Chooses a compact WPF DataTemplate for a data object by testing its runtime type against a fixed
 * sequence of types and returning the matching template property, which must be assigned by
 * whoever configures the selector. Ten element types share one state-with-icon template, and
 * anything else falls back to Default.
 */
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Watch.Objects.Rest.Data;

namespace GALVETIX.Watch.UI.WPF.Network
{
    /// <summary>
    /// WPF calls SelectTemplate for each item once this selector is set as an ItemTemplateSelector
    /// or ContentTemplateSelector.
    /// </summary>
    public class DataObjectSmallTemplateSelector : DataTemplateSelector
    {
        #region Common
        /// <summary>
        /// Returned for null items and for any type that no check below matches.
        /// </summary>
        public DataTemplate Default { get; set; }
        /// <summary>
        /// Shared by all ten types in the last type check, none of which has a template of its own.
        /// </summary>
        public DataTemplate ElementSmallStateWithIconTemplate { get; set; }
        public DataTemplate FolderSmall { get; set; }
        public DataTemplate UserSmall { get; set; }
        public DataTemplate CapMaxElementSmall { get; set; }
        public DataTemplate MototrboPeerSmall { get; set; }
        public DataTemplate MototrboRepeaterSmall { get; set; }
        public DataTemplate RepeaterSlotSmall { get; set; }
        public DataTemplate SystemGenericSmall { get; set; }
        /// <summary>
        /// This property has the same name as a type, so in SelectTemplate "this.EnterprisePM"
        /// means this property and "is EnterprisePM" means the type.
        /// </summary>
        public DataTemplate EnterprisePM { get; set; }
        #endregion Common

        #region Simple Methodes
        /// <summary>
        /// Checks run in order and "is" also matches subclasses, so the first matching branch wins.
        /// New types must go before any base type they derive from.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Null and every unlisted type get Default. If a template property was never set, null
            // is returned.
            if (item == null)
                return Default;

            if (item is Folder)
                return this.FolderSmall;

            if (item is RepeaterSlot)
                return this.RepeaterSlotSmall;

            else if (item is UserDto)
                return this.UserSmall;

            else if (item is CapMaxElement)
                return this.CapMaxElementSmall;

            else if (item is MototrboPeer)
                return this.MototrboPeerSmall;

            else if (item is MototrboRepeater)
                return this.MototrboRepeaterSmall;

            else if (item is SystemGeneric)
                return this.SystemGenericSmall;

            else if (item is EnterprisePM)
                return this.EnterprisePM;

            else if (item is ServerWatch || item is XrcRepeater || item is XrcVirtual || item is Xrt
                || item is WatchPM || item is RepeaterVirtual || item is CapMax || item is CapMaxRfSite || item is SiteLE || item is RoIPSwiftAgent)
                return this.ElementSmallStateWithIconTemplate;

            else
                return Default;
        }
        #endregion Simple Methodes

    }
}
