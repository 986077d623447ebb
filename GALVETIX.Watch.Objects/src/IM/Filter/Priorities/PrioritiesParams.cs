/*
 * Holds an incident filter on priority: the set of IncidentPriority values a record may carry and
 * still pass. By default and after ResetValues it is disabled with all four priorities listed.
 * Passed tests one IncidentRecord by list membership, and Equals compares filters without regard
 * to order. The XML pair and the binary pair store and restore the list.
 */
using GALVETIX.Common.Helpers;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace GALVETIX.Watch.Objects.IM.Filter.Priorities
{
    public sealed class PrioritiesParams : ModelItem
    {
        #region Private, public fields

        public List<IncidentPriority> Priorities { get; set; }

        #endregion

        #region Constructors

        public PrioritiesParams()
        {
            IsEnabled = false;
            // Lists all four priorities, so an unchanged list admits a record with any of them.
            Priorities = new List<IncidentPriority>
            {
                IncidentPriority.Critical,
                IncidentPriority.High,
                IncidentPriority.Moderate,
                IncidentPriority.Low
            };
        }

        public PrioritiesParams(PrioritiesParams source)
        {
            // Copies the enabled state and the list into a new instance.
            IsEnabled = source.IsEnabled;
            Priorities = new List<IncidentPriority>(source.Priorities);
        }

        public PrioritiesParams(XmlElement xml)
        {
            Deserialize(xml);
        }

        public PrioritiesParams(BinaryReader reader)
        {
            Deserialize(reader);
        }

        #region Overrides

        public override void ResetValues()
        {
            IsEnabled = false;
            Priorities = new List<IncidentPriority>
            {
                IncidentPriority.Critical,
                IncidentPriority.High,
                IncidentPriority.Moderate,
                IncidentPriority.Low
            };
        }

        #endregion

        #endregion

        #region Public methods

        public override ModelItemType GetObjType()
        {
            return ModelItemType.Priorities;
        }

        #region Overrides

        public override bool Equals(object o)
        {
            var obj = o as PrioritiesParams;
            if (obj == null)
            {
                return false;
            }

            // Disabled on both sides means equal regardless of lists. Past this check, [Critical,
            // Critical, High] and [Critical, High, High] compare equal, since both counts are 3
            // and each value is found in the other list.
            if (!IsEnabled && !obj.IsEnabled)
            {
                return true;
            }

            // Order-insensitive comparison: equal counts and every item of each list found in the
            // other, so the result does not depend on which side Equals is called on.
            return Priorities.Count == obj.Priorities.Count && Priorities.All(el => obj.Priorities.Contains(el))
                   && obj.Priorities.All(el => Priorities.Contains(el));
        }

        #endregion

        #endregion

        #region Public methods

        /// <summary>
        /// A null record or a null list fails. Otherwise a record passes exactly when its Priority
        /// is listed; for example, a High record passes against [Critical, High].
        /// </summary>
        public bool Passed(string currentUser, IncidentRecord record)
        {
            if (record == null || Priorities == null)
            {
                return false;
            }

            return Priorities.Contains(record.Priority);
        }

        #endregion

        #region Serialization

        #region Overrides

        public override void OnSerialize(XmlNode node)
        {
            // Only the list is written to this XML node; IsEnabled is not part of it.
            node.AddListOfObjects(
                "Priorities",
                Priorities,
                (xmlNode, obj) => { xmlNode.AddValue("Priority", obj); });
        }

        public override void OnDeserialize(XmlNode node)
        {
            // Entries whose Priority value is missing fall back to Critical.
            Priorities = node.GetValuesObjectList(
                                 "Priorities",
                                 n => n.GetValueEnum<IncidentPriority>("Priority", IncidentPriority.Critical))
                             .ToList();
        }

        #endregion

        #endregion

        #region Binary serialization

        #region Overrides

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            // After the base part, the layout is an Int32 count followed by each priority as its
            // Int32 value. Deserialize reads the same sequence.
            writer.Write(Priorities.Count);
            foreach (IncidentPriority item in Priorities)
            {
                writer.Write((Int32)item);
            }
        }

        public override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            // Replaces any previous list, then casts each stored Int32 straight back to
            // IncidentPriority.
            Priorities = new List<IncidentPriority>();
            var count = reader.ReadInt32();
            for (var i = 0; i < count; i++)
            {
                Priorities.Add((IncidentPriority)reader.ReadInt32());
            }
        }

        #endregion

        #endregion
    }
}
