/*
 * Describes a two-coordinate grid position that can report its VectorDirection.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.SplitterGrid
{
	public partial class SplitterGrid
	{
		private interface IVector
	    {
			int      Row       { get; }
			int      Column    { get; }

			VectorDirection GetDirection();
		}
	}
}
