/*
 * A request pairing a target Account with a Ban, written account first and ban second and read
 * back in the same order by their reader constructors; the response has no body.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Auth.Accounts;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.AuthServer
{
    public class BanAccountRequest : RequestBase
    {
        public Account Target { get; set; }
        public Ban Ban { get; set; }

        public override CommandEnum Command
        {
            get { return CommandEnum.AUTH_BAN_ACCOUNT; }
        }

        /// <summary>
        /// Leaves Target and Ban null until Deserialize fills them; Serialize needs both to be set.
        /// </summary>
        public BanAccountRequest() { }

        /// <summary>
        /// The arguments come ban first, then target, which is the reverse of their order on the
        /// wire.
        /// </summary>
        public BanAccountRequest(Ban ban, Account target)
        {
            this.Target = target;
            this.Ban = ban;
        }

        public override void Serialize(BinaryWriter writer)
        {
            Target.Serialize(writer);
            Ban.Serialize(writer);
        }

        public override void Deserialize(BinaryReader reader)
        {
            Target = new Account(reader);
            Ban = new Ban(reader);
        }
    }

    public class BanAccountResponse : ResponseBase
    {
        protected override void OnDeserialize(BinaryReader reader)
        {

        }

        protected override void OnSerialize(BinaryWriter writer)
        {

        }
    }
}
