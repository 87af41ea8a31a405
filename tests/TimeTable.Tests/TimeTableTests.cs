/*
 * Exercises the TimeTable control through its public ranges API and by feeding simulated mouse
 * input straight to its private grid label. The geometry checks assume cells 50 pixels wide and 25
 * tall, with the grid placed at 45, 25 beside the day and hour headers. Drags are replayed as
 * down, move and up at cell coordinates. These tests share one process with its forms and focus,
 * so parallel runs are turned off.
 */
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
			// Reads the private lblGrid field by reflection because the grid is not exposed, so
			// renaming that field breaks every mouse test.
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
				// The first child holds the header labels, each named after its own text.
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

		static void Raise(Control control, string handler, int x, int y)
		{
			// Calls the protected On* handler directly with a one-click left-button event, so no
			// message loop or visible window is needed.
			typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
		}

		static void Drag(TimeTable table, int fromColumn, int fromRow, int toColumn, int toRow)
		{
			Control grid = Grid(table);
			// Adding 10 to each cell corner lands inside the cell: column 1, row 2 becomes point
			// 60, 60.
			Raise(grid, "OnMouseDown", fromColumn * 50 + 10, fromRow * 25 + 10);
			Raise(grid, "OnMouseMove", toColumn * 50 + 10, toRow * 25 + 10);
			Raise(grid, "OnMouseUp", toColumn * 50 + 10, toRow * 25 + 10);
		}

		[Fact]
		public void DragTogglesEveryCellOfTheRectangle()
		{
			TimeTable table = new TimeTable();
			Drag(table, 1, 2, 3, 4);
			Assert.Equal(new[] { "Thứ ba 02-05", "Thứ tư 02-05", "Thứ năm 02-05" }, Texts(table.GetTimeRanges()));
			// Dragging the same rectangle from the opposite corner toggles each cell back, which
			// leaves no ranges.
			Drag(table, 3, 4, 1, 2);
			Assert.Empty(table.GetTimeRanges());
		}

		[Fact]
		public void ReleaseOutsideTheGridCancelsTheDrag()
		{
			TimeTable table = new TimeTable();
			Control grid = Grid(table);
			Raise(grid, "OnMouseDown", 60, 60);
			// Releasing at a negative x, or below the 24 rows at y 700, selects nothing; only the
			// later click on Thursday at 04 survives.
			Raise(grid, "OnMouseUp", -60, 60);
			Raise(grid, "OnMouseDown", 60, 60);
			Raise(grid, "OnMouseUp", 60, 700);
			Drag(table, 3, 4, 3, 4);
			Assert.Equal(new[] { "Thứ năm 04-05" }, Texts(table.GetTimeRanges()));
		}

		[Fact]
		public void ClickTogglesOneCell()
		{
			TimeTable table = new TimeTable();
			Drag(table, 0, 8, 0, 8);
			Assert.Equal(new[] { "Thứ hai 08-09" }, Texts(table.GetTimeRanges()));
		}

		[Fact]
		public void WheelOverTheControlFocusesThePanel()
		{
			using (Form form = new Form())
			{
				TextBox other = new TextBox();
				TimeTable table = new TimeTable();
				table.Dock = DockStyle.Fill;
				form.Controls.Add(table);
				form.Controls.Add(other);
				form.Show();
				other.Focus();
				Application.DoEvents();
				Control panel = table.Controls[0];
				Assert.False(panel.Focused);
				// The wheel event goes to the control itself, yet focus must move to its panel.
				Raise(table, "OnMouseWheel", 100, 100);
				Application.DoEvents();
				Assert.True(panel.Focused);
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

		[Fact]
		public void RunsCloseAtAGapAndAtTheEndOfEachDay()
		{
			TimeTable table = new TimeTable();
			TimeRangeCollection ranges = new TimeRangeCollection();
			ranges.Add(new TimeRange(DayOfWeek.Tuesday, 1, 3));
			ranges.Add(new TimeRange(DayOfWeek.Tuesday, 4, 6));
			ranges.Add(new TimeRange(DayOfWeek.Saturday, 20, 0));
			ranges.Add(new TimeRange(DayOfWeek.Sunday, 0, 3));
			table.SetTimeRanges(ranges);
			TimeRangeCollection read = table.GetTimeRanges();
			// Tuesday splits at the unselected hour 03, and Saturday's run ends at midnight
			// instead of joining Sunday's hours 00 to 03.
			Assert.Equal(new[] { "Thứ ba 01-03", "Thứ ba 04-06", "Thứ bảy 20-00", "Chủ nhật 00-03" }, Texts(read));
			Assert.Equal(0, read[2].EndHour);
			Assert.Equal(DayOfWeek.Sunday, read[3].DayOfWeek);
		}
	}
}
