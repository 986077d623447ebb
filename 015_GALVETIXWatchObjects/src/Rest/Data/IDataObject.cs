using System;
using GALVETIX.Watch.Common.Objects.IDs;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public partial interface IData : IID
	{
		void Accept(Func<IDataVisitor> f);
	}

	/// <summary>
	/// Data that carries a connection state, which TrySetStatus updates.
	/// </summary>
	public interface IDataWithState : IData
	{
		StateInfo State { get; }
	}
}
