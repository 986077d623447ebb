/*
 * Base for condition items that carry a type tag, a change event and a reset hook, and that can be
 * copied by a binary round trip through their own serializers.
 */
using System.IO;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Common
{
    public abstract class ModelItem : DataItem
    {
        #region Abstract
        public abstract ModelItemType GetObjType();
        public virtual event System.EventHandler<ModelItemChangedEventArgs> Changed;
        #endregion

        #region Virtual
        public virtual void ResetValues() {}
        #endregion

        /// <summary>
        /// When called with no argument, handlers receive null instead of an args object.
        /// </summary>
        public void RaiseChanged(ModelItemChangedEventArgs ea = null)
        {
            Changed?.Invoke(this, ea);
        }

        /// <summary>
        /// Gets a blank instance of the same type from the factory, writes obj to a memory stream,
        /// rewinds it and reads it back into the blank. No type tag is written here because the
        /// factory has already chosen the class.
        /// </summary>
        public static T CreateCopy<T>(T obj) where T : ModelItem
        {
            ModelItem copy = ModelItemFactory.Create(obj.GetObjType());
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                obj.Serialize(writer);
                stream.Position = 0;
                using (var reader = new BinaryReader(stream))
                {
                    copy.Deserialize(reader);
                }
            }
            return (T)copy;
        }
    }
}
