/*
 * Holds the selected status filter for incident records, in an SLA flavour or a regular one, and
 * tests records against it. Passed maps each FilterIMStatuses value to a check on the record's
 * status, owner login and SLA outcome flags. IsSla is set at construction or by deserialization.
 * It decides which status the constructor and ResetValues start from. Both serialized forms write
 * IsSla and then the status, and the binary form writes them after the base class data.
 */
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using System.IO;
using System.Linq;
using System.Xml;

namespace GALVETIX.Watch.Objects.IM.Filter.Statuses
{
	public sealed class StatusesParams : ModelItem
	{
		/// <summary>
		/// The setter is private, so only constructors and the deserializers change it, and
		/// ResetValues keeps the flavour.
		/// </summary>
		public bool IsSla { get; private set; }

		public FilterIMStatuses SelectedStatus { get; set; }

		public StatusesParams() : this(false)
		{ }

		public StatusesParams(bool isSla)
		{
			this.IsSla = isSla;
			this.SelectedStatus = this.IsSla ? FilterIMStatuses.SLAAll : FilterIMStatuses.MyOpenIncidents;
		}

		/// <summary>
		/// Copies IsSla and SelectedStatus.
		/// </summary>
		public StatusesParams(StatusesParams source)
		{
			this.IsSla = source.IsSla;
			this.SelectedStatus = source.SelectedStatus;
		}

		public StatusesParams(XmlElement xml)
		{
			Deserialize(xml);
		}

		public StatusesParams(BinaryReader reader)
		{
			Deserialize(reader);
		}

		/// <summary>
		/// Matches the constructor defaults: SLA filters show SLAAll, the others MyOpenIncidents.
		/// </summary>
		public override void ResetValues()
		{
			this.SelectedStatus = this.IsSla ? FilterIMStatuses.SLAAll : FilterIMStatuses.MyOpenIncidents;
		}

		public override ModelItemType GetObjType()
		{
			return ModelItemType.StatusIM;
		}

		public override bool Equals(object o)
		{
			var target = o as StatusesParams;
			if (target == null)
				return false;

			// Two disabled filters are equal whatever status each holds; IsEnabled comes from the
			// base class.
			if (!IsEnabled && !target.IsEnabled)
				return true;

			return this.SelectedStatus == target.SelectedStatus;
		}

		/// <summary>
		/// The owner-based cases compare currentUser with the record's LoginOwnerUser by string
		/// equality. Any exception thrown while evaluating, and any status without a case, yields
		/// false. Example: an unassigned InWork record passes All and PendingAssignment but not
		/// PendingFirstReaction.
		/// </summary>
		public bool Passed(string currentUser, IncidentRecord record)
		{
			try
			{
				switch (this.SelectedStatus)
				{
					case FilterIMStatuses.All:
						return record.Status != IncidentStatus.Closed;

					case FilterIMStatuses.PendingAssignment:
						return string.IsNullOrEmpty(record.LoginOwnerUser) && record.Status != IncidentStatus.Closed;

					case FilterIMStatuses.PendingFirstReaction:
						return !string.IsNullOrEmpty(record.LoginOwnerUser) && record.Status != IncidentStatus.Closed;

					case FilterIMStatuses.MyOpenIncidents:
						return currentUser == record.LoginOwnerUser && record.Status != IncidentStatus.Closed;

					case FilterIMStatuses.PendingResolution:
						return currentUser == record.LoginOwnerUser && record.Status == IncidentStatus.InWork;

					case FilterIMStatuses.Deferred:
						return currentUser == record.LoginOwnerUser && record.Status == IncidentStatus.Pending;

					case FilterIMStatuses.Closed:
						return record.Status == IncidentStatus.Closed;

					case FilterIMStatuses.SLAAll:
						return true;

					case FilterIMStatuses.SLAtRisk:
						// At risk means a risk flag is true while the matching success flag is
						// still unset, for either the reaction or the closing SLA.
						return
							(record.IsRiskSlaReaction.HasValue && record.IsRiskSlaReaction.Value && !record.IsSuccessSlaReaction.HasValue) ||
							(record.IsRiskSlaClose.HasValue && record.IsRiskSlaClose.Value && !record.IsSuccessSlaClose.HasValue);

					case FilterIMStatuses.SLABreached:
						// Breached means a success flag has been recorded as false, for either
						// reaction or closing.
						return
							(record.IsSuccessSlaReaction.HasValue && !record.IsSuccessSlaReaction.Value) ||
							(record.IsSuccessSlaClose.HasValue && !record.IsSuccessSlaClose.Value);

					default:
						return false;
				}
			}
			catch { }

			return false;
		}

		public override void OnSerialize(XmlNode node)
		{
			GALVETIX.Common.Helpers.Xml_Helper.AddValue(node, "IsSla", IsSla);
			GALVETIX.Common.Helpers.Xml_Helper.AddValue(node, "Status", SelectedStatus);
		}

		public override void OnDeserialize(XmlNode node)
		{
			// IsSla falls back to its current value and Status to All, as the fallbacks passed to
			// the helper.
			this.IsSla = GALVETIX.Common.Helpers.Xml_Helper.GetSimpleValueBool(node, "IsSla", this.IsSla);
			this.SelectedStatus = GALVETIX.Common.Helpers.Xml_Helper.GetValueEnum(node, "Status", FilterIMStatuses.All);
		}

		public override void Serialize(BinaryWriter writer)
		{
			base.Serialize(writer);
			// Must match the read order in Deserialize: bool IsSla, then the status as an int.
			writer.Write(this.IsSla);
			writer.Write((int)this.SelectedStatus);
		}

		public override void Deserialize(BinaryReader reader)
		{
			base.Deserialize(reader);
			this.IsSla = reader.ReadBoolean();
			this.SelectedStatus = (FilterIMStatuses)reader.ReadInt32();
		}
	}
}
