/*
 * A request with an empty body, and a response carrying UserDto objects as an Int32 count followed
 * by each user's own serialized form.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Rest.Data;
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.AuthServer
{
    public class GetUsersRequest : RequestBase
    {
        public override CommandEnum Command
        {
            get { return CommandEnum.AUTH_GET_USERS; }
        }

        public override void Deserialize(BinaryReader reader)
        {
        }

        public override void Serialize(BinaryWriter writer)
        {
        }
    }

    public class GetUsersResponse : ResponseBase
    {
        /// <summary>
        /// There is no initial list: Users must be set before serializing, while Deserialize always
        /// builds a new one.
        /// </summary>
        private List<UserDto> m_users;
        public List<UserDto> Users { get { return m_users; } set { m_users = value; } }

        protected override void OnDeserialize(BinaryReader reader)
        {
            m_users = new List<UserDto>();
            // The count is used as written; zero gives an empty list, and each of the count
            // entries is read by the UserDto reader constructor.
            int count = reader.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                m_users.Add(new UserDto(reader));
            }
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(m_users.Count);
            foreach (var u in m_users)
            {
                u.Serialize(writer);
            }
        }
    }
}
