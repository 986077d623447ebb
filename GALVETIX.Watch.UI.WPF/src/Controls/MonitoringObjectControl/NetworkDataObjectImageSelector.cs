/*
 * Picks an icon key for a network data object and, in the multi-value form, passes that key on to
 * a shared resource converter. Each object's exact runtime type selects a
 * NetworkDataObjectImageSource from Sources. The subclasses then refine the choice using a field
 * of the item, such as system type, element type, peer subtype, folder view type, admin flag or
 * product. They fall back to their own Template when the item is not of the expected type or has
 * no matching entry.
 */
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace GALVETIX.Watch.UI.WPF.Controls.MonitoringObjectControl
{
    /// <summary>
    /// Works as a single-value converter, returning a key string, and as a multi-value converter,
    /// which adds theme-aware resolution on top.
    /// </summary>
    public class NetworkDataObjectImageSelector : IValueConverter, IMultiValueConverter
    {
        /// <summary>
        /// Keys are matched against the object's exact runtime type, so a subclass of a registered
        /// type gets no icon unless it has its own entry.
        /// </summary>
        public Dictionary<Type, NetworkDataObjectImageSource> Sources { get; set; }
            = new Dictionary<Type, NetworkDataObjectImageSource>();

        /// <summary>
        /// Turns an object into the name of its IconKeys value, or "Icon_Watch_Empty" when the
        /// object is null or its type is not registered.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                if (Sources.TryGetValue(value?.GetType(), out NetworkDataObjectImageSource source))
                {
                    // The enum value is returned as its name string, which is the form the
                    // resource converter and the other branches use.
                    return source.GetTemplate(value).ToString();
                }
            }
            return "Icon_Watch_Empty";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();

        /// <summary>
        /// Expects exactly five bindings: values[0] must be a ThemeType and values[1] an IData.
        /// Values 2 to 4 are not read, and any other count or type gives "Icon_Watch_Empty".
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null && values.Length == 5)
            {
                if (values[0] is ThemeType theme)
                {
                    if (values[1] is IData data)
                    {
                        var obj = Convert(data, targetType, parameter, culture);
                        // Wraps the key string in a one-element array because the resource
                        // converter takes multi-value input.
                        return s_converter.Convert(new object[] { obj }, targetType, parameter, culture);
                    }
                }
            }
            return "Icon_Watch_Empty";
        }

        /// <summary>
        /// One static instance is shared by every selector.
        /// </summary>
        private static GALVETIX.Watch.UI.WPF.Framework.Theming.ResourceBindingConverter s_converter = new GALVETIX.Watch.UI.WPF.Framework.Theming.ResourceBindingConverter();

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotSupportedException();


    }

    /// <summary>
    /// Base source that always answers with its fixed Template. It also serves as the value type of
    /// the nested per-subtype dictionaries below.
    /// </summary>
    public class NetworkDataObjectImageSource
    {
        public IconKeys Template { get; set; }

        /// <summary>
        /// Overridden by the subclasses to choose a key from the item. The base version ignores the
        /// item.
        /// </summary>
        public virtual IconKeys GetTemplate(object item)
        {
            return Template;
        }
    }

    /// <summary>
    /// Chooses an icon by the system type of a SystemGeneric.
    /// </summary>
    public class SystemGenericNodeTemplateSource : NetworkDataObjectImageSource
    {
        public Dictionary<WatchSystemType, NetworkDataObjectImageSource> Templates { get; set; }
            = new Dictionary<WatchSystemType, NetworkDataObjectImageSource>();

        public override IconKeys GetTemplate(object item)
        {
            if (item is SystemGeneric systemGeneric)
            {
                if (Templates.TryGetValue(systemGeneric.Info.Type, out NetworkDataObjectImageSource source))
                {
                    // Only the nested source's Template is used; its GetTemplate override, if any,
                    // is not called.
                    return source.Template;
                }
            }
            return Template;
        }
    }

    /// <summary>
    /// Chooses an icon by the CapMaxType of a CapMaxElement, falling back to Template for other
    /// items or unmapped element types.
    /// </summary>
    public class CapMaxNodeTemplateSource : NetworkDataObjectImageSource
    {
        public Dictionary<CapMaxElementType, NetworkDataObjectImageSource> Templates { get; set; }
            = new Dictionary<CapMaxElementType, NetworkDataObjectImageSource>();

        public override IconKeys GetTemplate(object item)
        {
            if (item is CapMaxElement capMaxElement)
            {
                if (Templates.TryGetValue(capMaxElement.CapMaxType, out NetworkDataObjectImageSource source))
                {
                    return source.Template;
                }
            }
            return Template;
        }
    }

    /// <summary>
    /// Chooses an icon by peer subtype, with a separate icon for peers whose health reports the
    /// Agent product.
    /// </summary>
    public class MototrboPeerTemplateSource : NetworkDataObjectImageSource
    {
        public Dictionary<PeerType, NetworkDataObjectImageSource> Templates { get; set; }
            = new Dictionary<PeerType, NetworkDataObjectImageSource>();

        /// <summary>
        /// Left at IconKeys.Default, it turns the agent override off.
        /// </summary>
        public IconKeys AgentTemplate { get; set; }

        public override IconKeys GetTemplate(object item)
        {
            if (item is MototrboPeer mototrboPeer)
            {
                if(Templates.TryGetValue(mototrboPeer.Subtype, out NetworkDataObjectImageSource source))
                {
                    // The agent icon applies only after the subtype is found in Templates. For
                    // example, an agent peer with an unmapped subtype still gets Template, not
                    // AgentTemplate.
                    if (mototrboPeer.Health != null && 
                        mototrboPeer.Health.Product == Health.Model.Config.ProductType.Agent &&
                        AgentTemplate != IconKeys.Default)
                    {
                        return AgentTemplate;
                    }
                    return source.Template;
                }
            }
            return Template;
        }
    }

    /// <summary>
    /// Chooses an icon by a folder's ViewType, falling back to Template.
    /// </summary>
    public class FolderTemplateSource : NetworkDataObjectImageSource
    {
        public Dictionary<IconType, NetworkDataObjectImageSource> Templates { get; set; }
            = new Dictionary<IconType, NetworkDataObjectImageSource>();

        public override IconKeys GetTemplate(object item)
        {
            if (item is Folder folder)
            {
                if (Templates.TryGetValue(folder.ViewType, out NetworkDataObjectImageSource source))
                {
                    return source.Template;
                }
            }
            return Template;
        }
    }

    /// <summary>
    /// Chooses between two icons for a user by the admin flag.
    /// </summary>
    public class UserDtoTemplateSource : NetworkDataObjectImageSource
    {
        public IconKeys UserTemplate { get; set; }

        public IconKeys AdminTemplate { get; set; }

        public override IconKeys GetTemplate(object item)
        {
            if (item is UserDto user)
            {
                return user.IsAdmin ? AdminTemplate : UserTemplate;
            }
            return Template;
        }
    }

    /// <summary>
    /// Chooses the icon for an EnterprisePM by the product reported in its health data.
    /// </summary>
    public class EnterprisePMTemplateSource : NetworkDataObjectImageSource
    {
        public IconKeys Default { get; set; }

        public IconKeys AgentTemplate { get; set; }

        public override IconKeys GetTemplate(object item)
        {
            if (item is EnterprisePM enterprisePM)
            {
                // A null Health yields null here, so the item gets the Default property, not
                // Template.
                if (enterprisePM.Health?.Product == Health.Model.Config.ProductType.Agent)
                {
                    return AgentTemplate;
                }
                return Default;
            }
            return Template;
        }
    }

    /// <summary>
    /// Type handles for the data classes, usable as keys of Sources; each must be the exact runtime
    /// type to match.
    /// </summary>
    public static class NetworkDataObjectTypes
    {
        public static readonly Type UserDto = typeof(UserDto);

        public static readonly Type SystemGeneric = typeof(SystemGeneric);

        public static readonly Type SiteLE = typeof(SiteLE);

        public static readonly Type ServerWatch = typeof(ServerWatch);

        public static readonly Type RoIPSwiftAgent = typeof(RoIPSwiftAgent);

        public static readonly Type RepeaterVirtual = typeof(RepeaterVirtual);

        public static readonly Type RepeaterSlot = typeof(RepeaterSlot);

        public static readonly Type MototrboRepeater = typeof(MototrboRepeater);

        public static readonly Type MototrboPeer = typeof(MototrboPeer);

        public static readonly Type Folder = typeof(Folder);

        public static readonly Type CapMax = typeof(CapMax);

        public static readonly Type CapMaxRfSite = typeof(CapMaxRfSite);

        public static readonly Type CapMaxElement = typeof(CapMaxElement);
        
        public static readonly Type WatchPMElement = typeof(WatchPM);

        public static readonly Type EnterprisePMElement = typeof(EnterprisePM);
    }
}
