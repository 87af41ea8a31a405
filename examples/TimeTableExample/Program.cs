using System;
using System.Drawing;
using System.Windows.Forms;
using TimeTable;

namespace TimeTableExample
{
	/// <summary>
	/// Hosts a TimeTable in a form: loads a saved selection, and prints the selection when the form closes.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Form form = new Form();
			form.Text = "TimeTable";
			form.ClientSize = new Size(420, 640);
			TimeTable.TimeTable table = new TimeTable.TimeTable();
			table.Dock = DockStyle.Fill;
			form.Controls.Add(table);
			table.SetTimeRanges(new TimeRange[] {
				new TimeRange(DayOfWeek.Monday, 8, 11),
				new TimeRange(DayOfWeek.Sunday, 22, 0)
			});
			form.FormClosed += delegate
			{
				foreach (TimeRange range in table.GetTimeRanges())
					Console.WriteLine(range);
			};
			Application.Run(form);
		}
	}
}
