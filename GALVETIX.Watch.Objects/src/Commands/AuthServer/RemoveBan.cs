/*
 * A request carrying the source and target accounts, a reason string and a timestamp, written in
 * that order and read back the same way by Deserialize; the response has no body.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Auth.Accounts;
using System;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.AuthServer
{
    public class RemoveBanResponse : ResponseBase
    {
        protected override void OnDeserialize(BinaryReader reader)
        {

        }

        protected override void OnSerialize(BinaryWriter writer)
        {

        }
    }
    public class RemoveBanRequest : RequestBase
    {
        /// <summary>
        /// The setters are private, so values come only from the checking constructor or from
        /// Deserialize.
        /// </summary>
        public Account Source { get; private set; }

        public Account Target { get; private set; }

        public string Reason { get; private set; }

        public DateTimeEx Timestamp { get; private set; }

        public RemoveBanRequest()
        {

        }

        public RemoveBanRequest(Account source, Account target, string reason, DateTimeEx timestamp)
        {
            // Rejects either account when it equals Account.Null, so a request built here always
            // names two accounts; Deserialize does no such check.
            if ((Account.Null == source) || (Account.Null == target))
            {
                throw new InvalidOperationException();
            }
            this.Source = source;
            this.Target = target;
            this.Reason = reason;
            this.Timestamp = timestamp;
        }

        public override CommandEnum Command
        {
            get { return CommandEnum.AUTH_REMOVE_BAN; }
        }

        public override void Deserialize(BinaryReader reader)
        {
            Source = new Account(reader);
            Target = new Account(reader);
            Reason = reader.ReadString();
            Timestamp = DateTimeEx.Deserialize(reader);
        }

        public override void Serialize(BinaryWriter writer)
        {
            Source.Serialize(writer);
            Target.Serialize(writer);
            // Reason must be non-null, since BinaryWriter.Write(string) does not accept null, and
            // the timestamp uses DateTimeEx's own serialized form.
            writer.Write(Reason);
            Timestamp.Serialize(writer);
        }
    }
}
