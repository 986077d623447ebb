/*
 * A request that carries one Account in full through its own Serialize, rebuilt on the reading
 * side by the Account reader constructor; the response has no body.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Auth.Accounts;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.AuthServer
{
    public class AccountAddRequest : RequestBase
    {
        private Account m_acc;
        public Account Account
        {
            get { return m_acc; }
        }

        public override CommandEnum Command
        {
            get { return CommandEnum.AUTH_ACCOUNT_ADD; }
        }

        /// <summary>
        /// Leaves the account null until Deserialize fills it; Serialize needs an account to be
        /// set.
        /// </summary>
        public AccountAddRequest()
        {

        }

        public AccountAddRequest(Account acc)
        {
            m_acc = acc;
        }

        public override void Deserialize(BinaryReader reader)
        {
            m_acc = new Account(reader);
        }

        public override void Serialize(BinaryWriter writer)
        {
            m_acc.Serialize(writer);
        }
    }

    public class AccountAddResponse : ResponseBase
    {
        protected override void OnSerialize(BinaryWriter writer)
        {
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
        }
    }
}
