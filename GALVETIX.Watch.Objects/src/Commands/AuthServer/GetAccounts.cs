/*
 * A request with an empty body, and a response carrying a list of Account objects sent as an Int32
 * count and then each account in order.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Auth.Accounts;
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.AuthServer
{
    public class GetAccountsRequest : RequestBase
    {
        public override CommandEnum Command
        {
            get { return CommandEnum.AUTH_GET_ACCOUNTS; }
        }

        public override void Deserialize(BinaryReader reader)
        {
        }

        public override void Serialize(BinaryWriter writer)
        {
        }
    }

    public class GetAccountsResponse : ResponseBase
    {
        /// <summary>
        /// Starts null, so Accounts must be assigned before OnSerialize, which reads Count.
        /// </summary>
        private List<Account> m_accounts;
        public List<Account> Accounts { get { return m_accounts; } set { m_accounts = value; } }

        protected override void OnDeserialize(BinaryReader reader)
        {
            // Each read replaces the list, so a count of zero gives an empty list; for example, a
            // stream holding 2 yields two accounts read back to back.
            m_accounts = new List<Account>();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                m_accounts.Add(new Account(reader));
            }
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(m_accounts.Count);
            foreach (Account a in m_accounts)
            {
                a.Serialize(writer);
            }
        }
    }
}
