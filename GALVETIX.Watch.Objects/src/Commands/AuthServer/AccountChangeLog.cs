/*
 * A request naming one user by a single length-prefixed string, and a response returning a list of
 * AccountOperationInfo entries as an Int32 count followed by each entry's own serialized form.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Auth.Accounts;
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.AuthServer
{
    public class AccountChangeLogRequest : RequestBase
    {
        /// <summary>
        /// Defaults to empty rather than null, since BinaryWriter.Write(string) does not accept
        /// null; a null passed to the second constructor is not replaced.
        /// </summary>
        public string Username { get; private set; } = string.Empty;

        public AccountChangeLogRequest()
        {

        }

        public AccountChangeLogRequest(string username)
        {
            Username = username;
        }

        public override CommandEnum Command
        {
            get { return CommandEnum.AUTH_ACCOUNT_CHANGE_LOG; }
        }

        public override void Deserialize(BinaryReader reader)
        {
            Username = reader.ReadString();
        }

        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(Username);
        }
    }

    public class AccountChangeLogResponse : ResponseBase
    {
        private List<AccountOperationInfo> m_changeLog;
        public List<AccountOperationInfo> ChangeLog { get { return m_changeLog; } set { m_changeLog = value; } }

        protected override void OnDeserialize(BinaryReader reader)
        {
            // A fresh list is always built, so a count of zero gives an empty list rather than
            // null.
            m_changeLog = new List<AccountOperationInfo>();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                m_changeLog.Add(new AccountOperationInfo(reader));
            }
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            // ChangeLog must be set first, because the field has no initial list and Count is read
            // directly.
            writer.Write(m_changeLog.Count);
            foreach (AccountOperationInfo i in m_changeLog)
            {
                i.Serialize(writer);
            }
        }
    }
}
