/*
 * Three sealed attributes, each attaching one fixed string to a target; Extensions.GetNames reads
 * NameFullAttribute and DescriptionBriefAttribute from WatchEventType members by reflection.
 */
using System;

namespace GALVETIX.Watch.Objects
{
	public sealed class NameFullAttribute : Attribute
	{
		public string Value { get; private set; }
		public NameFullAttribute(string value)
		{
			this.Value = value;
		}
	}

	public sealed class NameShortAttribute : Attribute
	{
		public string Value { get; private set; }
		public NameShortAttribute(string value)
		{
			this.Value = value;
		}
	}

	public sealed class DescriptionBriefAttribute : Attribute
	{
		public string Value { get; private set; }
		public DescriptionBriefAttribute(string value)
		{
			this.Value = value;
		}
	}
}
