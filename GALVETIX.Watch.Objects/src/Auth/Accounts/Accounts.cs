/*
 * Models account bans and a change log of account operations, and moves them over binary streams;
 * log entries also have an XML form through ConfigBase hooks. The AccountExtensions methods replay
 * a log to find the bans in force, returning the shared Ban.Null when there is none. Every
 * Deserialize reads fields in exactly the order its Serialize writes them, with no tags between
 * fields, so the two methods of a type must change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Config.Base;

namespace GALVETIX.Watch.Objects.Auth.Accounts
{
	/// <summary>
	/// The binary form is the account followed directly by the ban, so the ban is read from
	/// wherever the account's own Deserialize leaves the stream.
	/// </summary>
	public class AccountBannedEventArgs : EventArgs, ISerializableObject
	{
		public Account BannedAccount { get; private set; }

		public Ban Ban { get; private set; }

		public AccountBannedEventArgs(Account bannedAccount, Ban ban)
		{
			BannedAccount = bannedAccount;
			Ban = ban;
		}

		public AccountBannedEventArgs(BinaryReader reader)
		{
			Deserialize(reader);
		}

		public void Serialize(BinaryWriter writer)
		{
			BannedAccount.Serialize(writer);
			Ban.Serialize(writer);
		}

		public void Deserialize(BinaryReader reader)
		{
			BannedAccount = new Account(reader);
			Ban = new Ban(reader);
		}
	}

	/// <summary>
	/// Serialize needs both Acc and ChangeLog set. The parameterless constructor leaves both null,
	/// and because the setters are private only Deserialize can fill them afterwards.
	/// </summary>
	public class AccountExtendedInfo : ISerializableObject
	{
		public Account Acc { get; private set; }

		public List<AccountOperationInfo> ChangeLog { get; private set; }

		public AccountExtendedInfo()
		{
		}

		public AccountExtendedInfo(Account acc, IEnumerable<AccountOperationInfo> changes)
		{
			Acc = acc;
			ChangeLog = new List<AccountOperationInfo>(changes);
		}

		public AccountExtendedInfo(BinaryReader reader)
		{
			Deserialize(reader);
		}

		public void Serialize(BinaryWriter writer)
		{
			Acc.Serialize(writer);
			// The Int32 count tells Deserialize how many entries follow. For two entries the
			// stream holds the account, a 4-byte 2, then the two entries back to back.
			writer.Write(ChangeLog.Count);
			foreach (AccountOperationInfo item in ChangeLog)
			{
				item.Serialize(writer);
			}
		}

		public void Deserialize(BinaryReader reader)
		{
			Acc = new Account(reader);
			ChangeLog = new List<AccountOperationInfo>();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				ChangeLog.Add(new AccountOperationInfo(reader));
			}
		}
	}

	public class Ban : ISerializableObject
	{
		private string m_reason = string.Empty;

		private DateTimeEx m_date;

		private DateTimeEx m_expire;

		private Guid m_source;

		/// <summary>
		/// Sentinel for no active ban, built once with an empty reason, MinValue dates and
		/// Account.Null's Guid. Ban defines no equality operator, so comparisons against it are by
		/// reference: only this instance matches, not an equal copy.
		/// </summary>
		public static Ban Null { get; } = new Ban("", DateTimeEx.MinValue, DateTimeEx.MinValue, Account.Null.Guid);

		public string Reason
		{
			get
			{
				return this.m_reason;
			}
			set
			{
				if (string.IsNullOrWhiteSpace(value))
				{
					value = string.Empty;
				}
				if (!(this.m_reason == value))
				{
					this.m_reason = value;
				}
			}
		}

		public DateTimeEx Date
		{
			get
			{
				return this.m_date;
			}
			set
			{
				if (!(this.m_date == value))
				{
					this.m_date = value;
				}
			}
		}

		public DateTimeEx Expire
		{
			get
			{
				return this.m_expire;
			}
			set
			{
				if (!(this.m_expire == value))
				{
					this.m_expire = value;
				}
			}
		}

		public Guid Source
		{
			get
			{
				return this.m_source;
			}
			set
			{
				if (!(this.m_source == value))
				{
					this.m_source = value;
				}
			}
		}

		public Ban()
		{
		}

		public Ban(BinaryReader reader)
		{
			Deserialize(reader);
		}

		public Ban(string reason, DateTimeEx date, DateTimeEx expire, Guid source)
		{
			Reason = reason;
			Date = date;
			Expire = expire;
			Source = source;
		}

		public void Serialize(BinaryWriter writer)
		{
			writer.Write(Reason);
			Date.Serialize(writer);
			Expire.Serialize(writer);
			writer.Write(Source.ToByteArray());
		}

		public void Deserialize(BinaryReader reader)
		{
			// Reason and the dates go straight into their fields, so a whitespace-only reason from
			// the stream skips the setter's normalization and stays as read.
			m_reason = reader.ReadString();
			m_date = DateTimeEx.Deserialize(reader);
			m_expire = DateTimeEx.Deserialize(reader);
			Source = new Guid(reader.ReadBytes(16));
		}
	}

	/// <summary>
	/// One change log entry. Timestamp orders the entries, and Target is the key that GetActiveBans
	/// groups by.
	/// </summary>
	public class AccountOperationInfo : ConfigBase, ISerializableObject
	{
		public AccountOp Code { get; set; }

		public string Reason { get; set; }

		public DateTimeEx Timestamp { get; set; }

		public DateTimeEx? Expire { get; set; }

		public Guid Source { get; set; }

		public Guid Target { get; set; }

		public AccountOperationInfo(AccountOp action, string reason, DateTimeEx timestamp, DateTimeEx? expire, Guid source, Guid target)
		{
			Code = action;
			Reason = reason;
			Timestamp = timestamp;
			Expire = expire;
			Source = source;
			Target = target;
		}

		public AccountOperationInfo(BinaryReader reader)
		{
			Deserialize(reader);
		}

		public AccountOperationInfo(string xml)
		{
			DeserializeXml(xml);
		}

		public AccountOperationInfo()
		{
		}

		public override Version GetVersion()
		{
			return new Version(1, 0);
		}

		public override ConfigType Type { get; }

		public override void OnSerialize(XmlNode node)
		{
			Xml_Helper.AddValue(node, "Code", Code);
			Xml_Helper.AddValue(node, "Reason", Reason);
			Xml_Helper.AddValue(node, "Timestamp", Timestamp.SerializeXml());
			Xml_Helper.AddValue(node, "Expire", Expire?.SerializeXml());
			Xml_Helper.AddValue(node, "Source", Source);
			Xml_Helper.AddValue(node, "Target", Target);
		}

		public override void OnDeserialize(XmlNode node, Version version)
		{
			Code = Xml_Helper.GetValueEnum(node, "Code", AccountOp.Unknown);
			Reason = Xml_Helper.GetValueStr(node, "Reason");
			Timestamp = DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(node, "Timestamp"), DateTimeEx.MinValue);
			Expire = DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(node, "Expire"), default(DateTimeEx?));
			Source = Xml_Helper.GetSimpleValueGuid(node, "Source", Guid.Empty);
			Target = Xml_Helper.GetSimpleValueGuid(node, "Target", Guid.Empty);
		}

		public void Serialize(BinaryWriter writer)
		{
			writer.Write((int)Code);
			// Reason must not be null here, because BinaryWriter.Write(string) throws
			// ArgumentNullException for null.
			writer.Write(Reason);
			Timestamp.Serialize(writer);
			// A one-byte presence flag comes before the optional expiry. With no expiry, a false
			// flag is followed directly by the Source Guid.
			writer.Write(Expire.HasValue);
			if (Expire.HasValue)
			{
				DateTimeEx d = Expire.Value;
				d.Serialize(writer);
			}
			writer.Write(Source.ToByteArray());
			writer.Write(Target.ToByteArray());
		}

		public void Deserialize(BinaryReader reader)
		{
			Code = (AccountOp)reader.ReadInt32();
			Reason = reader.ReadString();
			Timestamp = DateTimeEx.Deserialize(reader);
			// When the flag is false, Expire is not assigned and keeps its prior value, which is
			// null for an instance made by the reader constructor.
			if (reader.ReadBoolean())
			{
				Expire = DateTimeEx.Deserialize(reader);
			}
			Source = new Guid(reader.ReadBytes(16));
			Target = new Guid(reader.ReadBytes(16));
		}

		/// <summary>
		/// Written through ConfigBase, the object carries its own binary form after the header.
		/// </summary>
		protected override void OnSerialize(BinaryWriter writer)
		{
			Serialize(writer);
		}

		protected override void OnDeserialize(BinaryReader reader)
		{
			Deserialize(reader);
		}
	}

	public static class AccountExtensions
	{
		/// <summary>
		/// Sorts entries by Timestamp and takes the last Ban or Unban, ignoring other codes. With a
		/// Ban at t1 and an Unban at t2 the result is Ban.Null, while a later Ban at t3 makes that
		/// ban active. Expire is copied but not compared with the current time. Expire.Value throws
		/// InvalidOperationException if the chosen Ban has no expiry. OrderBy is stable, so among
		/// equal timestamps the entry later in the input wins.
		/// </summary>
		public static Ban GetActiveBan(this IEnumerable<AccountOperationInfo> changes)
		{
			AccountOperationInfo ban = changes.OrderBy((AccountOperationInfo x) => x.Timestamp).LastOrDefault((AccountOperationInfo x) => x.Code == AccountOp.Ban || x.Code == AccountOp.Unban);
			if (ban != null && ban.Code == AccountOp.Ban)
			{
				return new Ban(ban.Reason, ban.Timestamp, ban.Expire.Value, ban.Source);
			}
			return GALVETIX.Watch.Objects.Auth.Accounts.Ban.Null;
		}

		public static IEnumerable<Guid> GetActiveBans(this IEnumerable<AccountOperationInfo> changes)
		{
			foreach (IGrouping<Guid, AccountOperationInfo> account in from o in changes
				group o by o.Target)
			{
				// This reference comparison works because GetActiveBan returns the static Ban.Null
				// instance itself when no ban is in force.
				if (account.GetActiveBan() != GALVETIX.Watch.Objects.Auth.Accounts.Ban.Null)
				{
					yield return account.Key;
				}
			}
		}
	}

	/// <summary>
	/// Carries extended account records as an Int32 count followed by each record. The constructor
	/// copies the given sequence, whereas the Accounts setter stores the list it is given.
	/// </summary>
	public class AccountsChangedEventArgs : EventArgs, ISerializableObject
	{
		private List<AccountExtendedInfo> m_accounts;

		public List<AccountExtendedInfo> Accounts
		{
			get
			{
				return this.m_accounts;
			}
			set
			{
				this.m_accounts = value;
			}
		}

		public AccountsChangedEventArgs(IEnumerable<AccountExtendedInfo> accounts)
		{
			this.m_accounts = new List<AccountExtendedInfo>(accounts);
		}

		public AccountsChangedEventArgs(BinaryReader reader)
		{
			Deserialize(reader);
		}

		public void Deserialize(BinaryReader reader)
		{
			this.m_accounts = new List<AccountExtendedInfo>();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				this.m_accounts.Add(new AccountExtendedInfo(reader));
			}
		}

		public void Serialize(BinaryWriter writer)
		{
			writer.Write(this.m_accounts.Count);
			foreach (AccountExtendedInfo account in this.m_accounts)
			{
				account.Serialize(writer);
			}
		}
	}
}
