/*
 * Converts structure models between peer-level and channel-level key layouts and checks a model's
 * application type. Each conversion works on a copy, leaving the source model unchanged, and hands
 * the rebuilt key lists to Update on that copy.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2
{
    public static class StructureModelHelper
    {
        /// <summary>
        /// Every key adds its WithoutSlot form to listPeers, and keys the visitor reports as slots
        /// are also kept in listSlots. For example, a key carrying slot 1 lands in listSlots and
        /// its slot-less form in listPeers. AppType becomes PeerLevel only when changeAppType is
        /// true.
        /// </summary>
        public static StructureModel ToPeerLevel(this StructureModel source, bool changeAppType = true)
        {
            var result = source.CreateCopy();

            var listSlots = new List<KeyComposite>();
            var listPeers = new List<KeyComposite>();

            foreach (var item in source.SeKeys)
            {
                if (new ChannelKeyVisitor(item).Result.IsSlot)
                    listSlots.Add(item);

                listPeers.Add(item.WithoutSlot);
            }

            result.Update(listPeers, listSlots);

            if (changeAppType)
                result.AppType = ApplicationType.PeerLevel;

            return result;
        }

        /// <summary>
        /// Each peer key expands into two slot keys, slot 0 and slot 1. Keys that are not peers add
        /// nothing, and null is passed as the second list. AppType is always set to ChannelLevel.
        /// </summary>
        public static StructureModel ToChannelLevel(this StructureModel source)
        {
            var result = source.CreateCopy();

            var listSlots = new List<KeyComposite>();

            foreach (var item in source.SeKeys)
            {
                if (new ChannelKeyVisitor(item).Result.IsPeer)
                {
                    listSlots.Add(KeyComposite.New.AndWith(item).AndWith(new KeySlot(0)));
                    listSlots.Add(KeyComposite.New.AndWith(item).AndWith(new KeySlot(1)));
                }
            }

            result.Update(listSlots, null);
            result.AppType = ApplicationType.ChannelLevel;

            return result;
        }

        /// <summary>
        /// Throws InvalidOperationException naming both types when they differ.
        /// </summary>
        public static void ThrowIfAppTypeIsNot(this StructureModel actual, ApplicationType expected)
        {
            if (expected != actual.AppType)
            {
                throw new InvalidOperationException(
                    string.Format("Not valid filter type : {0}. Expected type is {1}", actual.AppType, expected));
            }
        }

        /// <summary>
        /// Same check for a filter, using the AppType of its structure model.
        /// </summary>
        public static void ThrowIfAppTypeIsNot(this FilterModel actual, ApplicationType expected)
        {
            if (expected !=  actual.GetStructureModel().AppType)
            {
                throw new InvalidOperationException(
                    string.Format("Not valid filter type : {0}. Expected type is {1}", actual.GetStructureModel().AppType, expected));
            }
        }
    }
}
