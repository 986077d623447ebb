/*
 * A request with an empty body, and a response carrying AccountExtendedInfo items sent as an Int32
 * count and then each item's own serialized form.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Auth.Accounts;
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.AuthServer
{
    public class GetAccountsExtendedRequest : RequestBase
    {
        public GetAccountsExtendedRequest()
        {

        }

        public override CommandEnum Command { get { return CommandEnum.AUTH_GET_ACCOUNTS_EXTENDED; } }

        public override void Serialize(BinaryWriter writer)
        {
        }

        public override void Deserialize(BinaryReader reader)
        {
        }
    }

    public class GetAccountsExtendedResponse : ResponseBase
    {
        /// <summary>
        /// Starts as an empty list, so a response built without items serializes as a count of
        /// zero; assigning null through Items would remove that default.
        /// </summary>
        private List<AccountExtendedInfo> m_items = new List<AccountExtendedInfo>();
        public List<AccountExtendedInfo> Items { get { return m_items; } set { m_items = value; } }

        protected override void OnDeserialize(BinaryReader reader)
        {
            // Replaces rather than appends, so deserializing into an instance that already holds
            // items leaves only those read from the stream.
            m_items = new List<AccountExtendedInfo>();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                m_items.Add(new AccountExtendedInfo(reader));
            }
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(m_items.Count);
            foreach (AccountExtendedInfo a in m_items)
            {
                a.Serialize(writer);
            }
        }
    }
}
