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
			Assert.True(tuesday == new TimeSlot(1, 9));
			Assert.True(sunday == new TimeSlot(6, 23));
			Assert.Equal("Thứ ba 09:00", tuesday.ToString());
			Assert.Equal("Chủ nhật 23:00", sunday.ToString());
		}
	}
}
