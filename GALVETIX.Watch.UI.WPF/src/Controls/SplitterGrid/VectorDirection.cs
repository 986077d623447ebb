/*
 * Direction reported by GetDirection on the vector types.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.SplitterGrid
{
	public partial class SplitterGrid
	{
		public enum VectorDirection : int
		{
			Vertical   = 0,
			Horizontal = 1,
			Point      = 2
		}
	}
}
