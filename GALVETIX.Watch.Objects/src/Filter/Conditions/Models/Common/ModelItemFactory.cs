/*
 * Maps a ModelItemType to its concrete condition class in three ways: from an XML element that
 * names the type in ModelType, from a binary stream that starts with the type as an int, or from
 * the type value alone for a blank item. The XML and binary overloads pass the same element or
 * reader on, so the chosen class's constructor reads the rest of the item. Any value without a
 * case, including Unset, throws InvalidOperationException. RssiLevel, which
 * RssiLevelModel.GetObjType returns, has no case, so such items are not built here.
 */
using System;
using System.IO;
using System.Xml;
using GALVETIX.Common.Helpers;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Common
{
    using Shared = GALVETIX.Watch.Objects.Filter.Conditions.Models;
    public static class ModelItemFactory
    {
        public static ModelItem Create(XmlElement n)
        {
            // ModelType is the value that ModelItemComposite.Serialize adds to each Obj element.
            switch (n.GetValueInt("ModelType"))
            {
                case (int)ModelItemType.Messages:
                    return new Shared.Messages.MessageTypesParams(n);
                case (int)ModelItemType.OptionsCallSource:
                    return new Shared.OptionsCallSource.OptionsCallSourceParams(n);
                case (int)ModelItemType.Quantity:
                    return new Shared.Quantity.QuantityModel(n);
                case (int)ModelItemType.StructureV2:
                    return new Shared.StructureV2.StructureModel(n);
                case (int)ModelItemType.Subscribers:
                    return new Shared.Subscribers.SubscribersParams(n);
                case (int)ModelItemType.Time:
                    return new Shared.Time.TimeParams(n);
                case (int)ModelItemType.TimeSpan:
                    return new Shared.TimeSpan.TimeSpanParams(n);
                case (int)ModelItemType.WorkHours:
                    return new Shared.WorkHours.WorkHoursParams(n);

                // Unset is listed only to make its failure explicit, and it shares the default
                // branch.
                case (int)ModelItemType.Unset:
                default:
                    throw new InvalidOperationException();
            }
        }

        public static ModelItem Create(BinaryReader br)
        {
            // Reading the int moves the stream past the tag, so the constructor below starts at
            // the item's own fields, in the layout ModelItemComposite.Serialize writes.
            switch (br.ReadInt32())
            {
                case (int)ModelItemType.Messages:
                    return new Shared.Messages.MessageTypesParams(br);
                case (int)ModelItemType.OptionsCallSource:
                    return new Shared.OptionsCallSource.OptionsCallSourceParams(br);
                case (int)ModelItemType.Quantity:
                    return new Shared.Quantity.QuantityModel(br);
                case (int)ModelItemType.StructureV2:
                    return new Shared.StructureV2.StructureModel(br);
                case (int)ModelItemType.Subscribers:
                    return new Shared.Subscribers.SubscribersParams(br);
                case (int)ModelItemType.Time:
                    return new Shared.Time.TimeParams(br);
                case (int)ModelItemType.TimeSpan:
                    return new Shared.TimeSpan.TimeSpanParams(br);
                case (int)ModelItemType.WorkHours:
                    return new Shared.WorkHours.WorkHoursParams(br);

                case (int)ModelItemType.Unset:
                default:
                    throw new InvalidOperationException();
            }
        }

         /// <summary>
         /// Returns an item that holds the parameterless constructor's defaults.
         /// ModelItem.CreateCopy fills it afterwards by deserializing.
         /// </summary>
         public static ModelItem Create(ModelItemType type)
        {
            switch (type)
            {
                case ModelItemType.Messages:
                    return new Shared.Messages.MessageTypesParams();
                case ModelItemType.OptionsCallSource:
                    return new Shared.OptionsCallSource.OptionsCallSourceParams();
                case ModelItemType.Quantity:
                    return new Shared.Quantity.QuantityModel();
                case ModelItemType.StructureV2:
                    return new Shared.StructureV2.StructureModel();
                case ModelItemType.Subscribers:
                    return new Shared.Subscribers.SubscribersParams();
                case ModelItemType.Time:
                    return new Shared.Time.TimeParams();
                case ModelItemType.TimeSpan:
                    return new Shared.TimeSpan.TimeSpanParams();
                case ModelItemType.WorkHours:
                    return new Shared.WorkHours.WorkHoursParams();

                case ModelItemType.Unset:
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
