/*
 * Wraps a row index so that constructors can tell a row from a column.
 */
using System;

namespace GALVETIX.Watch.UI.WPF.Controls.SplitterGrid
{
	public partial class SplitterGrid
	{
		public struct Row : IVectorPoint
		{
			public Int32 Index { get; private set; }

			public Row(int rowIndex)
			{
				Index = rowIndex;
			}
			
		}
	}
}
