using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Controls.SplitterGrid
{
	/// <summary>
	/// The cell a SplitterGrid wraps each of its items in; its style is the grid's
	/// ItemContainerStyle.
	/// </summary>
	public class SplitterGridItemContainer : ContentControl
	{
	}
}
