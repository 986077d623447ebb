/*
 * Helpers for sequences and delegates, plus a console demo. Group folds each run of adjacent equal
 * keys into one tuple of the key and an accumulated value, and FrameKeySelector maps a time onto
 * the start of its fixed-length frame; the two are chained in TestGroup. The other helpers retry a
 * call, time an action through TimeKeeper, bind an argument, make sliding triples and skip
 * repeated items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Time;

namespace GALVETIX.Watch.Materials.Infrastructure.Func
{
	/// <summary>
	/// Runs two Group passes over sample intervals and prints the results.
	/// </summary>
	internal class TestGroup
	{
		internal struct DirectionPoint
		{
			public DateTimeEx Time { get; set; }
			public bool UpDirection { get; set; }

			public override string ToString()
			{
				return string.Format("{0}: {1}", Time, UpDirection ? "UP" : "DOWN");
			}
		}

		internal void Run()
		{
			var A1 = new DateTimeEx(2000, 1, 1, DateTimeExKind.Utc);
			var A2 = new DateTimeEx(2000, 1, 2, DateTimeExKind.Utc);
			var A3 = new DateTimeEx(2000, 1, 3, DateTimeExKind.Utc);
			var A4 = new DateTimeEx(2000, 1, 4, DateTimeExKind.Utc);
			var A5 = new DateTimeEx(2000, 1, 5, DateTimeExKind.Utc);
			var A6 = new DateTimeEx(2000, 1, 8, DateTimeExKind.Utc);
			var A7 = new DateTimeEx(2000, 1, 20, DateTimeExKind.Utc);
			var A8 = new DateTimeEx(2000, 1, 22, 15, 45, 32, DateTimeExKind.Utc);
			var A9 = new DateTimeEx(2000, 1, 24, DateTimeExKind.Utc);
			var A10 = new DateTimeEx(2000, 1, 30, DateTimeExKind.Utc);
			var A11 = new DateTimeEx(2005, 1, 10, DateTimeExKind.Utc);
			var A12 = new DateTimeEx(2005, 1, 30, DateTimeExKind.Utc);

			// Each up point pairs with the down point after it to make one interval. Once the
			// points are sorted and AggrFunc adds +1 for up and -1 for down, the running total is
			// the number of intervals open.
			var source = new List<DirectionPoint>
            {
                new DirectionPoint {Time = A1, UpDirection = true},
                new DirectionPoint {Time = A4, UpDirection = false},

                new DirectionPoint {Time = A1, UpDirection = true},
                new DirectionPoint {Time = A3, UpDirection = false},

                new DirectionPoint {Time = A1, UpDirection = true},
                new DirectionPoint {Time = A3, UpDirection = false},

                new DirectionPoint {Time = A1, UpDirection = true},
                new DirectionPoint {Time = A2, UpDirection = false},

                new DirectionPoint {Time = A3, UpDirection = true},
                new DirectionPoint {Time = A4, UpDirection = false},

                new DirectionPoint {Time = A2, UpDirection = true},
                new DirectionPoint {Time = A3, UpDirection = false},

                new DirectionPoint {Time = A4, UpDirection = true},
                new DirectionPoint {Time = A5, UpDirection = false},

                new DirectionPoint {Time = A4, UpDirection = true},
                new DirectionPoint {Time = A5, UpDirection = false},

                new DirectionPoint {Time = A2, UpDirection = true},
                new DirectionPoint {Time = A6, UpDirection = false},
                new DirectionPoint {Time = A7, UpDirection = true},
                new DirectionPoint {Time = A10, UpDirection = false},
                new DirectionPoint {Time = A8, UpDirection = true},
                new DirectionPoint {Time = A9, UpDirection = false},
                new DirectionPoint {Time = A11, UpDirection = true},
                new DirectionPoint {Time = A12, UpDirection = false},
            };



			// OrderBy is stable, so points with equal times keep their list order. The four ups at
			// A1 give (A1, 4). At A2 there is one down and two ups, giving 4 - 1 + 1 + 1 = 5, so
			// (A2, 5). The total carries over because onNextGroup returns it unchanged.
			foreach (var item in 
				source
					.OrderBy(x => x.Time)
					.Group<DirectionPoint, DateTimeEx, int>(x => x.Time, AggrFunc, (a, b) => a)
				)
			{
				Console.WriteLine("{0}: {1}", item.Item1, item.Item2);
			}
			Console.WriteLine("----------------------------");

			// The second pass keys each level by its half-day frame counted from 1 January 2000
			// and keeps the largest level in each frame. Its onNextGroup returns 0, so the maximum
			// restarts at every frame.
			var SOURCE = //ном -> фрейм
				source
					.OrderBy(x => x.Time)
					.Group<DirectionPoint, DateTimeEx, int>(x => x.Time, AggrFunc, (a, b) => a)
					.Group<Tuple<DateTimeEx, int>, DateTimeEx, int>(x => x.Item1.FrameKeySelector(TimeSpan.FromDays(.5), new DateTimeEx(2000, 1, 1, DateTimeExKind.Utc)), (a, b) => Math.Max(a, b.Item2), (a, b) => 0)
				;


			int COUNT = 0;
			Console.WriteLine("Start: {0:O}", DateTime.Now);

			foreach (var item in SOURCE)
			{
				COUNT++;
				Console.WriteLine("{0}: {1}", item.Item1, item.Item2);
			}
			
			Console.WriteLine("Stop: {0:O}", DateTimeEx.Now);

		}

		private int AggrFunc(int result, DirectionPoint p)
		{
			return p.UpDirection ? result + 1 : result - 1;
		}

	}

	public static class Extensions
	{
		/// <summary>
		/// Makes at most three attempts in all. The exceptions of the first two failures are
		/// swallowed, the third is rethrown, and the first successful result is returned.
		/// </summary>
		public static T WithRetry<T>(this Func<T> action)
		{
			var result = default(T);

			var retryAttempts = 0;

			var success = false;

			do
			{
				try
				{
					result = action();
					success = true;
				}
				catch
				{
					retryAttempts++;
					if (retryAttempts >= 3)
						throw;
				}
			} while (retryAttempts < 3 && !success);

			return result;
		}

		public static TimeSpan Measure(this Action action)
		{
			var tk = new TimeKeeper();
			return tk.Measure(action);
		}

		public static Func<TResult> Partial<TParam1, TResult>(this Func<TParam1, TResult> func, TParam1 parameter)
		{
			return () => func(parameter);
		}

		public static Func<TParam1, Func<TResult>> Curry<TParam1, TResult>(this Func<TParam1, TResult> func)
		{
			return parameter => () => func(parameter);
		}

		/// <summary>
		/// Expects the source to be sorted by key, because equal keys that are not adjacent form
		/// separate groups. An empty source yields nothing. The accumulated value starts at
		/// default(TCombined) and is not reset between groups unless onNextGroup resets it.
		/// </summary>
		public static IEnumerable<Tuple<TKey, TCombined>> Group<T, TKey, TCombined>(this IEnumerable<T> source,
		Func<T, TKey> keySelector,
		Func<TCombined, T, TCombined> aggregator,
		Func<TCombined, T, TCombined> onNextGroup) where TKey : IComparable
		{
			TCombined result = default(TCombined);

			var en = source.GetEnumerator();
			if (en.MoveNext())
			{
				var key = keySelector(en.Current);
				var lastItem = en.Current;

				do
				{
					var newKey = keySelector(en.Current);
					if (0 != newKey.CompareTo(key))
					{
						// lastItem still belongs to the finished group, so this yields that
						// group's key, not newKey.
						yield return Tuple.Create(keySelector(lastItem), result);
						key = newKey;
						// Runs before the new group's first item is aggregated and receives the
						// finished group's result and last item.
						result = onNextGroup(result, lastItem);
						//@-_-@ - тут есть какое-то "новое начало" (начало группы)
					}

					result = aggregator(result, en.Current);

					lastItem = en.Current;
				} while (en.MoveNext());

				yield return Tuple.Create(keySelector(lastItem), result);
			}
		}

		/// <summary>
		/// The frame is cut to whole minutes and the integer cast truncates. For example, a
		/// 720-minute frame from 1 January 00:00 maps 22 January 15:45:32 (31185.5 minutes) to 43 ×
		/// 720 = 30960 minutes, which is 22 January 12:00.
		/// </summary>
		public static DateTimeEx FrameKeySelector(this DateTimeEx time, TimeSpan frame, DateTimeEx start)
		{
			var frameMinutes = (int)(frame.TotalMinutes);
			return start + TimeSpan.FromMinutes((int)(((time - start).TotalMinutes) / frameMinutes) * frameMinutes);
		}

		/// <summary>
		/// Группирует элементы последовательности в тройки
		/// </summary>
		public static IEnumerable<Tuple<T, T, T>> GroupAdjacentValues<T>(this IEnumerable<T> source)
		{
			int i = 0;
			T lastX = default(T);
			T x = default(T);
			foreach (T value in source)
			{
				// Slides a window of three: [a, b, c, d] yields (a, b, c) and (b, c, d), and fewer
				// than three items yield nothing.
				if (i >= 2)
					yield return Tuple.Create(lastX, x, value);
				lastX = x;
				x = value;
				i++;
			}
		}

		/// <summary>
		/// Возвращает те элементы последовательности, которые отличаются от предыдущего элемента
		/// </summary>
		public static IEnumerable<T> Changed<T>(this IEnumerable<T> items, Func<T, T, bool> equalityFunc)
		{
			if (equalityFunc == null)
				throw new ArgumentNullException("equalityFunc");

			var value = default(T);
			var first = true;

			foreach (var item in items)
			{
				// Compares each item with the item just before it, not with the last one yielded.
				// Being an iterator, the method raises the null check above only when enumeration
				// starts.
				if (first || !equalityFunc(item, value))
					yield return item;
				value = item;
				first = false;
			}
		}
	}

	public class TimeKeeper
	{
		public TimeSpan Measure(Action action)
		{
			var sw = new System.Diagnostics.Stopwatch();
			sw.Start();
			// The stopwatch stops in finally, so if the action throws, the exception propagates
			// and no time is returned.
			try
			{
				action();
			}
			finally
			{
				sw.Stop();
			}
			return sw.Elapsed;
		}
	}
}
