/*
 * A full cell position built from a Row and a Column, which SplitterGrid produces when placing
 * items. GetDirection reports Point for equal coordinates, Horizontal when Row is smaller, and
 * Vertical otherwise.
 */
using System;

namespace GALVETIX.Watch.UI.WPF.Controls.SplitterGrid
{
	public partial class SplitterGrid
	{
		public class RowColumnVector : IVector
		{
			public int Row { get; private set; }

			public int Column { get; private set; }

			public RowColumnVector(Row row, Column column)
			{
				Row = row.Index;
				Column = column.Index;
			}

			public VectorDirection GetDirection()
			{
				if (Row.Equals(Column))
				{
					return VectorDirection.Point;
				}

				return Row <= Column ? VectorDirection.Horizontal : VectorDirection.Vertical;
			}
		}
	}
}
