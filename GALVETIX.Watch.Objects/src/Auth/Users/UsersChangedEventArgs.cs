/*
 * Carries a batch of changed UserDto objects as event data and writes them to a binary stream or
 * rebuilds them from one. The layout is an Int32 count followed by each user in UserDto's own
 * format.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Rest.Data;

namespace GALVETIX.Watch.Objects.Auth.Users
{
    public class UsersChangedEventArgs : System.EventArgs, ISerializableObject
    {
        List<UserDto> m_users;

        public UsersChangedEventArgs(IEnumerable<UserDto> users)
        {
            // Copies the sequence into a new list, so later changes to the caller's collection do
            // not show up here.
            m_users = new List<UserDto>(users);
        }

        public UsersChangedEventArgs(BinaryReader reader)
        {
            Deserialize(reader);
        }

        public IEnumerable<UserDto> Users
        {
            get => m_users;
        }

        public void Deserialize(BinaryReader reader)
        {
            m_users = new List<UserDto>();
            // A count of zero, or any negative count, leaves the list empty because the loop never
            // runs.
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
                m_users.Add(new UserDto(reader));
        }

        public void Serialize(BinaryWriter writer)
        {
            writer.Write(m_users.Count);
            foreach (UserDto user in m_users)
                user.Serialize(writer);
        }
    }
}
