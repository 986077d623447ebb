/*
 * Gives the IData-typed DTO tree node its own non-generic type.
 */
namespace GALVETIX.Watch.Objects.Rest.Data
{
	public class DataNode : DtoNode<IData>
	{
		public DataNode(IData data) : base(data)
		{
		}
	}
}
