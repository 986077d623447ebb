/*
 * A request carrying one Account in full, and a response holding a single Int32, AffectedDevices,
 * written and read as four bytes.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Auth.Accounts;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.AuthServer
{
    public class ForgetAllDevicesRequest : RequestBase
    {
        private Account m_account;
        public override CommandEnum Command
        {
            get { return CommandEnum.AUTH_FORGET_ALL_DEVICES; }
        }

        /// <summary>
        /// Read-only outside the class: the account comes only from the second constructor or from
        /// Deserialize.
        /// </summary>
        public Account Account
        {
            get { return m_account; }
        }

        /// <summary>
        /// Leaves the account null until Deserialize fills it; Serialize needs an account, as it
        /// calls Serialize on it directly.
        /// </summary>
        public ForgetAllDevicesRequest()
        {

        }

        public ForgetAllDevicesRequest(Account acc)
        {
            m_account = acc;
        }

        public override void Serialize(BinaryWriter writer)
        {
            m_account.Serialize(writer);
        }

        public override void Deserialize(BinaryReader reader)
        {
            m_account = new Account(reader);
        }
    }

    public class ForgetAllDevicesResponse : ResponseBase
    {
        public int AffectedDevices { get; set; }

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(AffectedDevices);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            AffectedDevices = reader.ReadInt32();
        }
    }
}
