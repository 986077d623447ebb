/*
 * Defines the int-based slot key part, which ends a ChannelKey's composite key when a slot is set
 * and which WithoutSlot strips out.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public sealed class KeySlot : KeyBaseInt
	{
		public KeySlot()
		{
		}

		public KeySlot(int id) : base(id)
		{
		}

		public override DataType Type => DataType.KeySlot;

		public override void Accept(Func<IDataVisitor> f)
		{
			f().Visit(this);
		}

		/// <summary>
		/// Hides the base factory so that callers get a result typed as KeySlot.
		/// </summary>
		public new static KeySlot Parse(string value)
		{
            var key = new KeySlot();
            key.LoadFromString(value);
            return key;
		}

		public new static KeySlot FromArray(byte[] data)
		{
            var key = new KeySlot();
            key.LoadFromArray(data);
            return key;
        }
    }
}
