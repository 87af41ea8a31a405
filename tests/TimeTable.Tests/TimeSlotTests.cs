/*
 * Checks how TimeSlot maps a weekday and hour onto a grid column and row, and how slots and
 * one-hour ranges print with Vietnamese day names. Also pins down comparison and equality: slots
 * order by column then row, and equality and hash go by position alone.
 */
using System;
using TimeTable;
using Xunit;

namespace TimeTable.Tests
{
	public class TimeSlotTests
	{
		[Fact]
		public void SlotOfADayAndHourIsTheGridSlotOfThatColumnAndRow()
		{
			TimeSlot tuesday = new TimeSlot(DayOfWeek.Tuesday, 9);
			TimeSlot sunday = new TimeSlot(DayOfWeek.Sunday, 23);
			// Monday is column 0, so Tuesday lands in column 1 and Sunday in column 6.
			Assert.True(tuesday == new TimeSlot(1, 9));
			Assert.True(sunday == new TimeSlot(6, 23));
			Assert.Equal("Thứ ba 09:00", tuesday.ToString());
			Assert.Equal("Chủ nhật 23:00", sunday.ToString());
		}

		[Fact]
		public void SlotsAndRangesReadInVietnameseDayNames()
		{
			string[] days = { "Thứ hai", "Thứ ba", "Thứ tư", "Thứ năm", "Thứ sáu", "Thứ bảy", "Chủ nhật" };
			for (int column = 0; column < 7; column++)
			{
				Assert.Equal(days[column] + " 08:00", new TimeSlot(column, 8).ToString());
				Assert.Equal(days[column] + " 08-09", new TimeRange(new TimeSlot(column, 8)).ToString());
			}
			// A range built from the last hour of a day prints its end as 00, not 24.
			Assert.Equal("Chủ nhật 23-00", new TimeRange(new TimeSlot(6, 23)).ToString());
		}

		[Fact]
		public void SlotsOrderByColumnThenRow()
		{
			TimeSlot early = new TimeSlot(0, 23);
			TimeSlot late = new TimeSlot(1, 0);
			TimeSlot later = new TimeSlot(1, 1);
			TimeSlot same = new TimeSlot(1, 0);
			Assert.True(early < late && late < later && early <= late && late <= same);
			Assert.True(later > late && late > early && later >= late && late >= same);
			Assert.False(late < early || later < late || late > later || early >= late);
		}

		[Fact]
		public void SlotsAreEqualByPositionAlone()
		{
			TimeSlot slot = new TimeSlot(2, 3);
			TimeSlot same = new TimeSlot(DayOfWeek.Wednesday, 3);
			same.Selected = true;
			Assert.True(slot == same && slot.Equals(same));
			Assert.Equal(slot.GetHashCode(), same.GetHashCode());
			Assert.True(slot != new TimeSlot(3, 2));
			// A slot with column and row swapped must hash differently, so the hash does not treat
			// the two numbers alike.
			Assert.NotEqual(slot.GetHashCode(), new TimeSlot(3, 2).GetHashCode());
			Assert.False(slot.Equals("Thứ tư 03:00"));
			Assert.False(slot.Equals(null));
		}
	}
}
