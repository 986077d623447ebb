/*
 * A position on one axis, used by GridSplitterManager as a dictionary key. Each constructor sets
 * one coordinate from a Row or Column index and leaves the other at zero. GetDirection reports
 * Point when both coordinates are equal, Horizontal when Row is nonzero, and Vertical otherwise.
 * Equality compares both coordinates.
 */
using System;
using System.Text;

namespace GALVETIX.Watch.UI.WPF.Controls.SplitterGrid
{
	public partial class SplitterGrid
	{
		public class AbsoluteRowColumnVector : IEquatable<AbsoluteRowColumnVector>
		{
			public int Row { get; private set; }
			public int Column { get; private set; }

			public AbsoluteRowColumnVector(Row rowIndex)
			{
				Column = 0;
				Row = rowIndex.Index;
			}

			public AbsoluteRowColumnVector(Column columnIndex)
			{
				Row = 0;
				Column = columnIndex.Index;
			}

			public VectorDirection GetDirection()
			{
				// Row(0) and Column(0) both land here, since both coordinates are then zero.
				if (Row.Equals(Column))
				{
					return VectorDirection.Point;
				}
			
				if (!Row.Equals(0))
				{
					return VectorDirection.Horizontal;
				}

				return VectorDirection.Vertical;
			}

			public bool Equals(AbsoluteRowColumnVector other)
			{
				if (other == null)
				{
					return false;
				}

				if (ReferenceEquals(this, other))
				{
					return true;
				}

				if (other.Column.Equals(Column))
				{
					return other.Row.Equals(Row);
				}

				return false;
			}

			public override bool Equals(object obj)
			{
				if (obj == null)
				{
					return false;
				}

				if (ReferenceEquals(this, obj))
				{
					return true;
				}

				if (!obj.GetType().Equals(typeof(AbsoluteRowColumnVector)))
				{
					return false;
				}

				return Equals((AbsoluteRowColumnVector) obj);
			}

			public override int GetHashCode()
			{
				var builder = new StringBuilder();
				builder.Append(Row);
				builder.Append(Column);

				// Equal vectors produce the same text and so the same hash. For example, Row 3
				// with Column 0 hashes the string "30".
				return builder.ToString().GetHashCode();
			}
		}
	}
}
