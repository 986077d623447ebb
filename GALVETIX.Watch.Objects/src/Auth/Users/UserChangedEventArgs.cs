/*
 * Carries one changed UserDto as event data and writes it to or rebuilds it from a binary stream
 * by delegating entirely to UserDto's own format.
 */
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Rest.Data;

namespace GALVETIX.Watch.Objects.Auth.Users
{
    public class UserChangedEventArgs : System.EventArgs, ISerializableObject
    {
        UserDto m_user;

        public UserChangedEventArgs(UserDto user)
        {
            m_user = user;
        }

        /// <summary>
        /// Reads the same bytes that Serialize writes, with no count or version prefix.
        /// </summary>
        public UserChangedEventArgs(BinaryReader reader)
        {
            Deserialize(reader);
        }

        public UserDto User
        {
            get => m_user;
        }

        public void Deserialize(BinaryReader reader)
        {
            m_user = new UserDto(reader);
        }

        public void Serialize(BinaryWriter writer)
        {
            m_user.Serialize(writer);
        }
    }
}
