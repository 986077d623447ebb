/*
 * Holds an incident filter on the owning user: a list of user logins plus a flag that lets unowned
 * incidents through, with the IsEnabled switch inherited from ModelItem. Passed applies the filter
 * to one IncidentRecord, and Equals compares two filters. The XML pair and the binary pair each
 * read fields back in the order they write them.
 */
using GALVETIX.Common.Helpers;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace GALVETIX.Watch.Objects.IM.Filter.OwnerUsers
{
    public sealed class OwnerUsersParams : ModelItem
    {
        #region Private, public fields

        /// <summary>
        /// Logins are matched as exact strings in Passed; Equals ignores their order.
        /// </summary>
        public List<String> UserLoginList { get; set; }
        public Boolean IncludeNotAssigned { get; set; } = true;

        #endregion

        #region Constructors

        /// <summary>
        /// The default filter is off, has no logins and admits unowned incidents.
        /// </summary>
        public OwnerUsersParams()
        {
            IsEnabled = false;
            UserLoginList = new List<String>();
            IncludeNotAssigned = true;
        }

        public OwnerUsersParams(OwnerUsersParams source)
        {
            // Like PrioritiesParams, the copy constructor also takes IsEnabled from the source.
            UserLoginList = new List<String>(source.UserLoginList);
            IncludeNotAssigned = source.IncludeNotAssigned;
            IsEnabled = source.IsEnabled;
        }

        public OwnerUsersParams(XmlElement xml)
        {
            Deserialize(xml);
        }

        /// <summary>
        /// Calls the override below, which reads the base part and then this class's fields.
        /// </summary>
        public OwnerUsersParams(BinaryReader reader)
        {
            Deserialize(reader);
        }

        #region Overrides

        public override void ResetValues()
        {
            IsEnabled = false;
            UserLoginList = new List<String>();
            IncludeNotAssigned = true;
        }

        #endregion

        #endregion

        #region Public methods

        public override ModelItemType GetObjType()
        {
            return ModelItemType.OwnerUsers;
        }

        #region Overrides

        public override Boolean Equals(Object o)
        {
            var obj = o as OwnerUsersParams;
            if (obj == null)
            {
                return false;
            }

            // Two disabled filters count as equal whatever they hold; for example, one with [a]
            // and one with [b].
            if (!IsEnabled && !obj.IsEnabled)
            {
                return true;
            }

            // Both flags must match. The containment check that follows ignores duplicates, so [a,
            // a] and [a] compare equal.
            var all = IsEnabled == obj.IsEnabled && IncludeNotAssigned == obj.IncludeNotAssigned;
            // Checks that every own login is in the other list and every other login is in the
            // own list, so the result does not depend on which side Equals is called on.
            return UserLoginList.Aggregate(all, (current, userLogin) => current && obj.UserLoginList.Contains(userLogin))
                   && obj.UserLoginList.All(userLogin => UserLoginList.Contains(userLogin));
        }

        #endregion

        #endregion

        #region Public methods

        public Boolean Passed(String currentUser, IncidentRecord record)
        {
            // A disabled filter lets every record through, even a null one.
            if (!IsEnabled)
            {
                return true;
            }

            if (record == null)
            {
                return false;
            }

            // Blank means null, empty or whitespace. With IncludeNotAssigned false, such a record
            // falls through to the list lookup.
            if (String.IsNullOrWhiteSpace(record.LoginOwnerUser) && IncludeNotAssigned)
            {
                return true;
            }

            // Default string equality is case-sensitive, so an owner "Admin" does not pass a list
            // holding "admin".
            return UserLoginList.Contains(record.LoginOwnerUser);
        }

        #endregion

        #region Serialization

        #region Overrides

        public override void OnSerialize(XmlNode node)
        {
            // XML holds IsEnabled, the version, the flag and the login list. OnDeserialize reads
            // the same names back.
            node.AddValue("IsEnabled", IsEnabled);
            node.AddValue("Version", GetObjVersion());
            node.AddValue(nameof(IncludeNotAssigned), IncludeNotAssigned);
            node.AddListOfObjects(
                "UserLoginList",
                UserLoginList,
                (xmlNode, obj) => { xmlNode.AddValue("UserLogin", obj); });
        }

        public override void OnDeserialize(XmlNode node)
        {
            IsEnabled = node.GetSimpleValueBool("IsEnabled", IsEnabled);
            Version = node.GetSimpleValueInt("Version", Version);
            // A missing or empty value leaves the flag true, matching the default.
            IncludeNotAssigned = node.GetValueBool(nameof(IncludeNotAssigned), true) ?? true;
            // Rebuilds the list from scratch; an entry with no UserLogin value becomes an empty
            // string.
            UserLoginList = node.GetValuesObjectList(
                                    "UserLoginList",
                                    n => n.GetValueStr("UserLogin", String.Empty))
                                .ToList();
        }

        #endregion

        #endregion

        #region Binary serialization

        #region Overrides

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            // After the base part, the binary layout is the bool flag, an Int32 count, then each
            // login as a length-prefixed string. Deserialize reads in this same order.
            writer.Write(IncludeNotAssigned);
            writer.Write(UserLoginList.Count);
            foreach (var item in UserLoginList)
            {
                // Null logins are written as empty strings, so they come back as "" rather than
                // null.
                writer.Write(item ?? String.Empty);
            }
        }

        public override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            IncludeNotAssigned = reader.ReadBoolean();
            // A fresh list replaces any previous one, so deserializing again does not append.
            UserLoginList = new List<String>();
            var count = reader.ReadInt32();
            for (var i = 0; i < count; i++)
            {
                UserLoginList.Add(reader.ReadString());
            }
        }

        #endregion

        #endregion
    }
}
