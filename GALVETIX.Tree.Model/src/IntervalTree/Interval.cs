/*
 * Holds a start and an end of any comparable type, requires start to be below end, and tests
 * whether it overlaps another interval.
 */
using System;

namespace GALVETIX.Tree.Model.IntervalTree
{
	public struct Interval<T>
		where T : IComparable<T>
	{
		public T Start;
		public T End;

		public Interval(T start, T end)
			: this()
		{
			if (start.CompareTo(end) >= 0)
				throw new ArgumentException("the start value of the interval must be smaller than the end value. null interval are not allowed");

			Start = start;
			End = end;
		}

		public bool OverlapsWith(Interval<T> other)
		{
			// The comparisons are strict, so intervals that only touch, such as [1,3] and [3,5],
			// do not overlap.
			return Start.CompareTo(other.End) < 0 && End.CompareTo(other.Start) > 0;
		}

		public override string ToString()
		{
			return $"[{Start.ToString()}, {End.ToString()}]";
		}
	}
}
