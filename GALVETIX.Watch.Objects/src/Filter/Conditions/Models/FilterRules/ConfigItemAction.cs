/*
 * Represents a config tree item that carries one ActionType. Type is written after the base fields
 * in both XML and binary form. The node and reader constructors rebuild an item by calling
 * Deserialize. Only the ActionType constructor derives the display name from the type through
 * resource strings. Visitors receive just the type, and equality through TypeComparer looks only
 * at runtime type and ActionType.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Common.Helpers;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.FilterRules
{
    public class ConfigItemAction : ConfigItem, IDeepCopy
    {
        public enum ActionType
        {
            Unset = 0,
            NewServer = 1,
            NewObject = 2,
            Notify = 3,
            MoveToAllowed = 4
        }

        /// <summary>
        /// The setter is private, so only constructors and Deserialize change Type, and unlike
        /// IsEnabled no PropertyChanged is raised for it.
        /// </summary>
        public ActionType Type { get; private set; }

        /// <summary>
        /// Leaves Type as Unset for the deserializing constructors to fill in.
        /// </summary>
        public ConfigItemAction ()
        {
        }

        /// <summary>
        /// The name is handed to the base as a delegate over type, e.g. NewObject maps to the
        /// ConfigItemAction_NewObject resource.
        /// </summary>
        public ConfigItemAction(ActionType type)
            : base(() => GetName(type))
        {
            this.Type = type;
        }

        /// <summary>
        /// This uses the parameterless base, so the name delegate is ConfigItem's NotSet one rather
        /// than GetName, even after Type is read.
        /// </summary>
        public ConfigItemAction (System.Xml.XmlNode node)
        {
            this.Deserialize(node);
        }

        /// <summary>
        /// The stream must sit on the item-type tag, as ConfigItem.Create(BinaryReader) leaves it,
        /// because Deserialize reads that tag again.
        /// </summary>
        public ConfigItemAction (System.IO.BinaryReader br)
        {
            this.Deserialize(br);
        }


        public override ConfigItemType GetItemType()
        {
            return ConfigItemType.Action;
        }

        public override void Accept(Func<IVisitor> f)
        {
            // A visitor is obtained from f on each call, and only Type is passed to it, not the
            // item.
            f().Visit(this.Type);
        }

        private static string GetName(ActionType type)
        {
            switch (type)
            {
                case ActionType.MoveToAllowed:
                    return Properties.Resources.ConfigItemAction_MoveToAllowed;
                case ActionType.Notify:
                    return Properties.Resources.ConfigItemAction_Notify;
                case ActionType.NewObject:
                    return Properties.Resources.ConfigItemAction_NewObject;
                case ActionType.NewServer:
                    return Properties.Resources.ConfigItemAction_NewServer;
                case ActionType.Unset:
                default:
                    // Unset and any value outside the enum, e.g. 7 cast from a stream, give the
                    // UnknownValue text.
                    return Properties.Resources.ConfigItemAction_UnknownValue;
            }
        }

        public override void OnSerialize(System.Xml.XmlNode node)
        {
            base.OnSerialize(node);
            node.AddValue("Type", this.Type);
        }

        public override void OnDeserialize(System.Xml.XmlNode node)
        {
            base.OnDeserialize(node);
            // A missing "Type" element keeps the current value.
            this.Type = node.GetValueEnum("Type", this.Type);
        }

        public override void Serialize(System.IO.BinaryWriter writer)
        {
            // Order is the item-type Int32, then IsEnabled, then version, then Type; Deserialize
            // must read them in the same order.
            base.Serialize(writer);

            writer.Write((int)this.Type);
        }

        public override void Deserialize(System.IO.BinaryReader reader)
        {
            base.Deserialize(reader);
            // Any Int32 is cast as it stands, so values outside the enum come back unchanged.
            this.Type = (ActionType)reader.ReadInt32();
        }

        public object CreateDeepCopy()
        {
            return this.CreateCopy();
        }

        /// <summary>
        /// Two actions are equal when they have the same runtime type and ActionType, whatever
        /// their other state; the hash is the ActionType value.
        /// </summary>
        private sealed class TypeEqualityComparer : IEqualityComparer<ConfigItemAction>
        {
            public bool Equals(ConfigItemAction x, ConfigItemAction y)
            {
                if (ReferenceEquals(x, y)) return true;
                if (ReferenceEquals(x, null)) return false;
                if (ReferenceEquals(y, null)) return false;
                if (x.GetType() != y.GetType()) return false;
                return x.Type == y.Type;
            }

            public int GetHashCode(ConfigItemAction obj)
            {
                // Items with equal Type give equal hashes, as Equals needs; different runtime
                // types with the same Type only collide.
                return (int)obj.Type;
            }
        }

        /// <summary>
        /// One shared instance serves all callers; the comparer holds no state.
        /// </summary>
        public static IEqualityComparer<ConfigItemAction> TypeComparer { get; } = new TypeEqualityComparer();
    }
}
