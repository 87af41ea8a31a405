/*
 * Drives TimeRangeCollection through its list operations and both ways of enumerating it, checking
 * order after inserts, removals and range appends. Lookup does not compare day and hours, and the
 * dedicated enumerator keeps up with items added while it runs.
 */
using System;
using System.Collections.Generic;
using TimeTable;
using Xunit;

namespace TimeTable.Tests
{
	public class TimeRangeCollectionTests
	{
		[Fact]
		public void CollectionKeepsRangesInOrder()
		{
			TimeRange a = new TimeRange(DayOfWeek.Monday, 1, 2);
			TimeRange b = new TimeRange(DayOfWeek.Monday, 3, 4);
			TimeRange c = new TimeRange(DayOfWeek.Friday, 5, 6);
			TimeRange d = new TimeRange(DayOfWeek.Sunday, 7, 8);
			TimeRangeCollection ranges = new TimeRangeCollection();
			Assert.Equal(0, ranges.Add(b));
			ranges.Insert(0, a);
			Assert.Equal(1, ranges.IndexOf(b));
			Assert.True(ranges.Contains(b));
			// A range with the same day and hours but a different instance is not found, so
			// Contains does not compare day and hours.
			Assert.False(ranges.Contains(new TimeRange(DayOfWeek.Monday, 3, 4)));
			ranges.Remove(a);
			Assert.Equal(-1, ranges.IndexOf(a));
			TimeRangeCollection more = new TimeRangeCollection();
			more.Add(c);
			ranges.AddRange(more);
			ranges.AddRange(new[] { d });
			TimeRange[] copy = new TimeRange[4];
			// Copying at offset 1 leaves index 0 of the array untouched, so it stays null.
			ranges.CopyTo(copy, 1);
			Assert.Equal(new[] { null, b, c, d }, copy);
			List<TimeRange> seen = new List<TimeRange>();
			foreach (TimeRange range in ranges)
				seen.Add(range);
			Assert.Equal(new[] { b, c, d }, seen);
		}

		[Fact]
		public void EnumeratorSeesRangesAddedMeanwhile()
		{
			TimeRangeCollection ranges = new TimeRangeCollection();
			ranges.Add(new TimeRange(DayOfWeek.Monday, 1, 2));
			List<TimeRange> seen = new List<TimeRange>();
			// Adding during this loop does not stop it; the new range is the second item seen.
			foreach (TimeRange range in ranges.GetTimeRangeEnumerator())
			{
				seen.Add(range);
				if (seen.Count == 1)
					ranges.Add(new TimeRange(DayOfWeek.Tuesday, 3, 4));
			}
			Assert.Equal(2, seen.Count);
			Assert.Same(ranges[1], seen[1]);
		}
	}
}
