using System;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public partial interface IData : IID
	{
	}
}
