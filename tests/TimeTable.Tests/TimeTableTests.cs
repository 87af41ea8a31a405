using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TimeTable;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TimeTable.Tests
{
	/// <summary>
	/// The control as a host uses it: hosted in a form, loaded with ranges, dragged over and read back.
	/// </summary>
	public class TimeTableTests
	{
		static string[] Texts(TimeRangeCollection ranges)
		{
			return ranges.Cast<TimeRange>().Select(r => r.ToString()).ToArray();
		}

		static Control Grid(TimeTable table)
		{
			return (Control)typeof(TimeTable).GetField("lblGrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(table);
		}

		[Fact]
		public void HostedInAFormTheHeadersSitBesideTheGrid()
		{
			using (Form form = new Form())
			{
				TimeTable table = new TimeTable();
				table.Dock = DockStyle.Fill;
				form.Controls.Add(table);
				form.ClientSize = new Size(500, 700);
				Control panel = table.Controls[0];
				Assert.Equal(7, table.Columns);
				Assert.Equal(24, table.Rows);
				Assert.Equal(new Point(45, 25), Grid(table).Location);
				string[] days = { "T2", "T3", "T4", "T5", "T6", "T7", "CN" };
				for (int i = 0; i < days.Length; i++)
				{
					Assert.Equal(days[i], panel.Controls[days[i]].Text);
					Assert.Equal(new Point(55 + 50 * i, 5), panel.Controls[days[i]].Location);
				}
				for (int hour = 0; hour < 24; hour++)
				{
					string text = hour.ToString("00") + ":00";
					Assert.Equal(text, panel.Controls[text].Text);
					Assert.Equal(new Point(5, 25 + 25 * hour), panel.Controls[text].Location);
				}
			}
		}

		[Fact]
		public void RangesSetAreReadBack()
		{
			TimeTable table = new TimeTable();
			table.SetTimeRanges(new TimeRange[] {
				new TimeRange(DayOfWeek.Monday, 8, 11),
				new TimeRange(DayOfWeek.Thursday, 14, 16)
			});
			Assert.Equal(new[] { "Thứ hai 08-11", "Thứ năm 14-16" }, Texts(table.GetTimeRanges()));
		}
	}
}
