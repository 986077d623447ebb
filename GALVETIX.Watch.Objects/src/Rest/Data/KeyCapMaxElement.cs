/*
 * Defines an int-based key part typed KeyCapMaxElement that passes itself to the visitor returned
 * by the factory.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public sealed class KeyCapMaxElement : KeyBaseInt
	{
		public KeyCapMaxElement()
		{
		}

		public KeyCapMaxElement(int id) : base(id)
		{
		}

		public override DataType Type => DataType.KeyCapMaxElement;

		public override void Accept(Func<Visitors.IDataVisitor> f)
		{
			f().Visit(this);
		}
	}
}
