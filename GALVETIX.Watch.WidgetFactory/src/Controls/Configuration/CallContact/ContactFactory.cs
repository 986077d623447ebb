/*
 * Builds call-party objects for a radio system type and converts rule criterion items for WPF
 * bindings. CallPartyFactory first picks one of two concrete ContactPartyFactory families from the
 * SystemTypes value. It then switches on CallPartyType to ask that family for an all-system, group
 * or private party, optionally seeded with a Range. Both families live in static fields, so every
 * call shares the same two factory instances. MinMaxConverter and FilterPartTooltipConverter read
 * the Contact of CriterionLineItem values, and each returns itself from ProvideValue so it can be
 * written inline in XAML as a markup extension.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Shared.Status;
using GALVETIX.Shared.Status.RuleFilter;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.ContactType;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.ContactType.AllCall;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.ContactType.GroupCall;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.ContactType.PrivateCall;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.RuleFilter;

namespace GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact
{
    /// <summary>
    /// Abstract factory where each subclass returns one matching family of PrivateParty, GroupParty
    /// and AllSystemParty types. The private and group kinds each have a default and a Range
    /// overload; the all-system party takes no range.
    /// </summary>
    public abstract class ContactPartyFactory
    {
        public abstract PrivateParty CreatePrivateParty();
        public abstract PrivateParty CreatePrivateParty(Range source);

        public abstract GroupParty CreateGroupParty();
        public abstract GroupParty CreateGroupParty(Range target);

        public abstract AllSystemParty CreateAllSystemParty();
    }

    /// <summary>
    /// CP family: every method calls the matching Cp party constructor and passes the range through
    /// unchanged.
    /// </summary>
    class ContactPartyFactoryCp : ContactPartyFactory
    {
        public override PrivateParty CreatePrivateParty(Range source)
        {
            return new PrivatePartyCp(source);
        }

        public override PrivateParty CreatePrivateParty()
        {
            return new PrivatePartyCp();
        }

        public override GroupParty CreateGroupParty(Range target)
        {
            return new GroupPartyCp(target);
        }

        public override GroupParty CreateGroupParty()
        {
            return new GroupPartyCp();
        }

        public override AllSystemParty CreateAllSystemParty()
        {
            return new AllSystemPartyCp();
        }
    }

    /// <summary>
    /// Same shape as the CP family, but constructs the Galdezo party types.
    /// </summary>
    class ContactPartyFactoryGaldezo : ContactPartyFactory
    {
        public override PrivateParty CreatePrivateParty(Range source)
        {
            return new PrivatePartyGaldezo(source);
        }

        public override PrivateParty CreatePrivateParty()
        {
            return new PrivatePartyGaldezo();
        }

        public override GroupParty CreateGroupParty(Range target)
        {
            return new GroupPartyGaldezo(target);
        }

        public override GroupParty CreateGroupParty()
        {
            return new GroupPartyGaldezo();
        }

        public override AllSystemParty CreateAllSystemParty()
        {
            return new AllSystemPartyGaldezo();
        }
    }

    public class CallPartyFactory
    {
        /// <summary>
        /// Created once when the type is initialized and returned to every caller of getFactory.
        /// </summary>
        static private ContactPartyFactory s_galdezoFactory = new ContactPartyFactoryGaldezo();
        static private ContactPartyFactory s_cpFactory = new ContactPartyFactoryCp();

        /// <summary>
        /// The two factories are shared singletons; CP and DMRTrunking use the CP family, GALDEZO, LCP
        /// and PC the GALDEZO family.
        /// </summary>
        static private ContactPartyFactory getFactory(SystemTypes systemType)
        {
            ContactPartyFactory factory = null;
            switch (systemType)
            {
                case SystemTypes.CP:
                case SystemTypes.DMRTrunking:
                    factory = s_cpFactory;
                    break;
                case SystemTypes.GALDEZO:
                case SystemTypes.LCP:
                case SystemTypes.PC:
                    factory = s_galdezoFactory;
                    break;
                default:
                    throw new Exception("Invalid systemType");
            }
            return factory;
        }

        /// <summary>
        /// Resolves the family first, so an unsupported system type throws before the call type is
        /// checked. For example, GALDEZO with GroupId yields a GroupPartyGaldezo built with its
        /// parameterless constructor.
        /// </summary>
        static public CallParty CreateParty(SystemTypes systemType, CallPartyType callType)
        {
            var factory = getFactory(systemType);
            switch (callType)
            {
                case CallPartyType.All:
                    return factory.CreateAllSystemParty();
                case CallPartyType.GroupId:
                    return factory.CreateGroupParty();
                case CallPartyType.RadioId:
                    return factory.CreatePrivateParty();
                // Any CallPartyType other than All, GroupId and RadioId throws a general Exception
                // instead of returning null.
                default:
                    throw new Exception("Invalid CallPartyType");
            }
        }

        /// <summary>
        /// Same dispatch as the two-argument overload, but the range goes to the group or private
        /// party. For All the range is dropped, because CreateAllSystemParty takes none.
        /// </summary>
        static public CallParty CreateParty(SystemTypes systemType, CallPartyType callType, Range range)
        {
            var factory = getFactory(systemType);
            switch (callType)
            {
                case CallPartyType.All:
                    return factory.CreateAllSystemParty();
                case CallPartyType.GroupId:
                    return factory.CreateGroupParty(range);
                case CallPartyType.RadioId:
                    return factory.CreatePrivateParty(range);
                default:
                    throw new Exception("Invalid CallPartyType");
            }
        }

    }


    /// <summary>
    /// Returns Min or Max from the Contact of the first criterion item; the converter parameter
    /// selects which one by the string "Min" or "Max".
    /// </summary>
    public class MinMaxConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a non-empty sequence of CriterionLineItem is examined, and only its first
            // element; any other value falls through to the final return.
            if(value is IEnumerable<CriterionLineItem> items && items.Count() > 0)
            {
                var item = items.ElementAt(0);
                if(item!=null)
                {
                    // The parameter is dereferenced here, so it must be non-null once a non-empty
                    // list is bound. A parameter other than "Min" or "Max" returns the original
                    // collection.
                    if (parameter.Equals("Min"))
                    {
                        return item.Contact.Min;
                    }
                    else if (parameter.Equals("Max"))
                    {
                        return item.Contact.Max;
                    }
                }
            }
            // Unconverted values pass through unchanged, and a null value becomes the integer 0.
            return value ?? 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only source-to-target conversion is supported; a binding that writes back throws
            // here.
            throw new NotSupportedException();
        }
    }


    /// <summary>
    /// Turns a CriterionLineItem into the ToString() text of its Contact. Other values, including
    /// null, are returned unchanged in both directions.
    /// </summary>
    [ValueConversion(typeof(CriterionLineItem), typeof(string))]
    public class FilterPartTooltipConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value is CriterionLineItem)
            {
                return ((CriterionLineItem)value).Contact.ToString();
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
