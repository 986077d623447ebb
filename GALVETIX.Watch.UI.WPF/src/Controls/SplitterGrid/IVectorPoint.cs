/*
 * A single row or column index, implemented by Row and Column.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.SplitterGrid
{
	public partial class SplitterGrid
	{
		private interface IVectorPoint
		{
			int Index { get; }
		}
	}
}
