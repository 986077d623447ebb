/*
 * A request carrying an Account and an AccountUpdateOptions value, written as the account followed
 * by the options as an Int32; the response has no body.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Auth.Accounts;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.AuthServer
{
    public class AccountEditRequest : RequestBase
    {
        public Account Account { get; set; }
        public AccountUpdateOptions Options { get; set; }

        public override CommandEnum Command
        {
            get { return CommandEnum.AUTH_ACCOUNT_EDIT; }
        }

        public AccountEditRequest()
        {

        }

        public AccountEditRequest(Account acc, AccountUpdateOptions options)
        {
            Account = acc;
            Options = options;
        }

        public override void Deserialize(BinaryReader reader)
        {
            Account = new Account(reader);
            // The options round-trip as a plain Int32 cast, so any value, named or not, comes back
            // unchanged.
            Options = (AccountUpdateOptions)reader.ReadInt32();
        }

        public override void Serialize(BinaryWriter writer)
        {
            // Sets SendNewPass on the caller's own Account object before writing, so the flag
            // stays true on that object after the call.
            Account.SendNewPass = true;
            Account.Serialize(writer);
            writer.Write((int)Options);
        }
    }

    public class AccountEditResponse : ResponseBase
    {
        protected override void OnDeserialize(BinaryReader reader)
        {
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
        }
    }
}
