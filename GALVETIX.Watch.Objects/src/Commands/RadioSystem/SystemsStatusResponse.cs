/*
 * Response carrying a dictionary from Guid to StateInfo, written and read by a
 * SerializerDictionary built from a SerializerGuid for keys and a SerializerDefault for values.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Shared.Serializers;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using System;
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.RadioSystem
{
    public class SystemsStatusResponse : ResponseBase
    {
        private Dictionary<Guid, StateInfo> m_states;

        public Dictionary<Guid, StateInfo> States
        {
            get { return m_states; }
            set { m_states = value; }
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            // OnDeserialize builds the same serializer combination, so the two must change
            // together for the format to stay matching.
            new SerializerDictionary<Dictionary<Guid, StateInfo>, Guid, StateInfo>(
                            new SerializerGuid(),
                            new SerializerDefault<StateInfo>()).Serialize(writer, m_states);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            var serializer = new SerializerDictionary<Dictionary<Guid, StateInfo>, Guid, StateInfo>(
                new SerializerGuid(),
                new SerializerDefault<StateInfo>());
            m_states = new Dictionary<Guid, StateInfo>();
            // The dictionary comes from the serializer's result, so States holds whatever
            // Deserialize returns.
            m_states = serializer.Deserialize(reader);
        }
    }
}
