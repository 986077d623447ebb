/*
 * Wraps a column index so that constructors can tell a column from a row.
 */
using System;

namespace GALVETIX.Watch.UI.WPF.Controls.SplitterGrid
{
	public partial class SplitterGrid
	{
		public struct Column : IVectorPoint
		{
			public Int32 Index { get; private set; }

			public Column(int columnIndex)
			{
				Index = columnIndex;
			}
		}
	}
}
