/*
 * A 7-by-24 weekly grid control, with one cell per weekday and hour, where the user drags across
 * cells to toggle them, and code can load or read the selection as day-and-hour ranges. TimeTable
 * keeps a TimeSlot per cell in timeslotGrid and paints the grid on lblGrid inside a scrolling
 * panel. It tracks a drag through pFrom, pTo and mouseDown, which MouseDown, MouseMove, Paint and
 * MouseUp share. AddTimeRange and SetTimeRanges mark cells from TimeRange values, and
 * GetTimeRanges scans the cells back into a TimeRangeCollection. Columns run Monday to Sunday, so
 * every conversion between a column and a DayOfWeek shifts by one, with Sunday at column 6.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace TimeTable
{
	/// <summary>
	/// Selection state lives in the TimeSlot objects rather than in the painted surface, so every
	/// repaint reads it back from timeslotGrid.
	/// </summary>
	public class TimeTable : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Surface on which the grid is painted and which receives the mouse events; it is created
		/// in the constructor, so it is still null while InitializeComponent runs.
		/// </summary>
		private LabelX lblGrid;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private DevComponents.DotNetBar.PanelEx panelEx1;

		/// <summary>
		/// Cell width and height in pixels; mouse coordinates are divided by these to get a column
		/// and row, e.g. a point at (120, 60) falls in column 2, row 2.
		/// </summary>
		private int dx, dy;
		/// <summary>
		/// curX and curY hold the last cell the pointer was in, starting at -1; width and height
		/// are recomputed on each paint.
		/// </summary>
		private int width, height, curX, curY;
		private bool mouseDown;
		string[] dateHeaders = {"T2", "T3", "T4", "T5", "T6", "T7", "CN"};
		/// <summary>
		/// Filled from the row hours in the constructor; each label's text doubles as its control
		/// Name for lookup on resize.
		/// </summary>
		string[] timeHeaders = new string[48];
		/// <summary>
		/// Set to 7 and 24 by the constructor; the properties expose no setter.
		/// </summary>
		private int _rows, _columns;
		/// <summary>
		/// pFrom is the drag anchor and pTo the cell the drag currently reaches, both in cell
		/// units; (-1, -1), the value of pNULL, means not set.
		/// </summary>
		private Point pFrom, pTo, pNULL;
		/// <summary>
		/// Pixel position of the grid inside the panel, leaving room for the hour labels on the
		/// left and the day labels on top.
		/// </summary>
		private Point pHeaderOffset;
		/// <summary>
		/// Indexed [column, row], that is [day, hour].
		/// </summary>
		private TimeSlot[,] timeslotGrid;

		#region Properties

		/// <summary>
		/// Đọc số cột.
		/// </summary>
		[DefaultValue(7), Category("Layout")]
		[Description("Số cột")]
		public int Columns
		{
			get { return _columns; }
		}

		/// <summary>
		/// Đọc số dòng.
		/// </summary>
		[DefaultValue(24), Category("Layout")]
		[Description("Số dòng")]
		public int Rows
		{
			get { return _rows; }
		}

		#endregion

		#region Constructor

		public TimeTable()
		{
			// Must run first: it creates panelEx1, which the headers and the grid are added to
			// below.
			InitializeComponent();
			//Init values
			_columns = 7;
			_rows = 24;
			dx = 50;
			dy = 25;
			curX = -1;
			curY = -1;
			pHeaderOffset = new Point(45, 25);
			//Init grid
			timeslotGrid = new TimeSlot[Columns, Rows];
			// Each slot's TimeString depends only on its row, so every column writes the same
			// header text, e.g. row 8 gives "08:00".
			for (int col = 0; col < Columns; col++)
			{
				for (int row = 0; row < Rows; row++)
				{
					timeslotGrid[col, row] = new TimeSlot(col, row);
					timeHeaders[row] = timeslotGrid[col, row].TimeString();
				}
			}
			//Init helper points
			pFrom = new Point(-1, -1);
			pTo = new Point(-1, -1);
			pNULL = new Point(-1, -1);
			//Add Headers
			AddHeaders();
			//Add the grid LabelX object
			lblGrid = new LabelX();
			lblGrid.Text = "";
			lblGrid.Location = new Point(0, 0);
			// The extra pixel keeps the last grid lines, drawn at x = 350 and y = 600, inside the
			// label.
			lblGrid.Size = new Size(dx * Columns + 1, dy * Rows + 1);
			//Add events
			lblGrid.Paint += new PaintEventHandler(lblGrid_Paint);
			lblGrid.MouseMove += new MouseEventHandler(lblGrid_MouseMove);
			lblGrid.MouseDown += new MouseEventHandler(lblGrid_MouseDown);
			lblGrid.MouseUp += new MouseEventHandler(lblGrid_MouseUp);
			//Add the grid to panelEx1
			panelEx1.Controls.Add(lblGrid);
			//Mouse Wheel Event don't steal Focus
			this.MouseWheel += new MouseEventHandler(TimeTable_MouseWheel);
		}

		#endregion

		void TimeTable_MouseWheel(object sender, MouseEventArgs e)
		{
			// Moves focus to panelEx1, the auto-scrolling container, so that it receives the wheel
			// input.
			panelEx1.Focus();
		}

		/// <summary>
		/// Adds the Date and Time headers
		/// </summary>
		void AddHeaders()
		{
			//Date headers
			for (int i = 0; i < dateHeaders.Length; i++)
			{
				LabelX label = new LabelX();
				// The Name is the key panelEx1_Resize uses to find this label again.
				label.Name = dateHeaders[i];
				label.Text = dateHeaders[i];
				label.BackColor = Color.Transparent;
				label.AutoSize = true;
				// Initial positions ignore pHeaderOffset; panelEx1_Resize places the labels in
				// line with the grid's columns and rows.
				label.Location = new Point(i * dx, 5);
				label.Visible = true;
				label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				panelEx1.Controls.Add(label);
			}
			//Time Headers
			for (int i = 0; i < Rows; i++)
			{
				LabelX label = new LabelX();
				label.Name = timeHeaders[i];
				label.Text = timeHeaders[i];
				label.BackColor = Color.Transparent;
				label.AutoSize = true;
				label.Location = new Point(5, i * dy);
				label.Visible = true;
				label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				panelEx1.Controls.Add(label);
			}
		}

		/// <summary>
		/// Moves the headers as the size of the panelEx1 changes
		/// </summary>
		void panelEx1_Resize(object sender, EventArgs e)
		{
			// Auto-scaling in InitializeComponent resizes the panel before the headers and the grid exist.
			if (lblGrid == null) return;
			for (int i = 0; i < dateHeaders.Length; i++)
			{
				LabelX label = (LabelX)panelEx1.Controls[dateHeaders[i]];
				// Day labels sit 10 pixels right of their column's left edge, e.g. dateHeaders[2]
				// at x = 2*50 + 45 + 10 = 155.
				label.Location = new Point(i * dx + pHeaderOffset.X + 10, 5);
			}
			for (int i = 0; i < Rows; i++)
			{
				// Controls[name] returns the first control with that Name, so each hour label is
				// found by its "HH:00" text.
				LabelX label = (LabelX)panelEx1.Controls[timeHeaders[i]];
				label.Location = new Point(5, i * dy + pHeaderOffset.Y);
			}
			lblGrid.Location = pHeaderOffset;
		}

		/// <summary>
		/// Graphically updates the grid that is shown. Sets the slots to tomato red if they are selected.
		/// </summary>
		void lblGrid_Paint(object sender, PaintEventArgs pe)
		{
			// Horizontal lines run every dy pixels from 0 to height inclusive, giving 25 lines for
			// 24 rows; the vertical loop likewise gives 8 lines for 7 columns.
			width = dx * Columns;
			height = dy * Rows;
			Point p1 = new Point(0, 0);
			Point p2 = new Point(width, p1.Y);
			while (p1.Y <= height)
			{
				p2.Y = p1.Y;
				pe.Graphics.DrawLine(Pens.CornflowerBlue, p1, p2);
				p1.Y += dy;
			}
			p1.X = 0; p1.Y = 0;
			p2.X = 0; p2.Y = height;
			while (p1.X <= width)
			{
				p2.X = p1.X;
				pe.Graphics.DrawLine(Pens.CornflowerBlue, p1, p2);
				p1.X += dx;
			}

			//highlight selected timeslots
			for (int x = 0; x < Columns; x++)
			{
				for (int y = 0; y < Rows; y++)
				{
					// Each fill is inset by one pixel so the grid lines stay visible; unselected
					// cells get a transparent brush, which leaves them unchanged.
					Rectangle rect = new Rectangle(x * dx + 1, y * dy + 1, dx - 1, dy - 1);
					pe.Graphics.FillRectangle(timeslotGrid[x, y].Selected ? Brushes.Tomato : Brushes.Transparent, rect);
				}
			}
			//highlight current selcetion range (not set as active yet)
			if (mouseDown && pFrom != pNULL && pTo != pNULL)
			{
				// Point is a struct, so these are copies: sorting the corners here leaves pFrom
				// and pTo unchanged for MouseUp.
				Point pF = pFrom;
				Point pT = pTo;
				if (pF.X > pT.X)
				{
					int temp = pT.X;
					pT.X = pF.X;
					pF.X = temp;
				}
				if (pF.Y > pT.Y)
				{
					int temp = pT.Y;
					pT.Y = pF.Y;
					pF.Y = temp;
				}
				// Semi-transparent light blue (alpha 200) drawn after the committed selection, so
				// the pending rectangle shows over tomato cells.
				Brush brush = new SolidBrush(Color.FromArgb(200, 0x87, 0xce, 0xfa));
				for (int x = pF.X; x <= pT.X; x++)
				{
					for (int y = pF.Y; y <= pT.Y; y++)
					{
						Rectangle rect = new Rectangle(x * dx + 1, y * dy + 1, dx - 1, dy - 1);
						pe.Graphics.FillRectangle(brush, rect);
					}
				}
				brush.Dispose();
			}
		}

		/// <summary>
		/// Mouse Down selectes the 'from' slot
		/// </summary>
		void lblGrid_MouseDown(object sender, MouseEventArgs e)
		{
			// Set even when the press falls outside the grid.
			mouseDown = true;
			// Integer division maps pixels to cells, e.g. e.X = 120 with dx = 50 gives column 2.
			int X = e.X / dx;
			int Y = e.Y / dy;
			if (X < Columns && Y < Rows)
			{
				curX = X;
				curY = Y;
				// The anchor is taken only when none is pending, so it stays put until MouseUp
				// clears it.
				if (pFrom == pNULL)
				{
					pFrom.X = curX;
					pFrom.Y = curY;
				}
				lblGrid.Invalidate();
			}
		}

		/// <summary>
		/// Updates the selected timeslots and sets the previously selected 
		/// timeslots as unselected
		/// </summary>
		void lblGrid_MouseUp(object sender, MouseEventArgs e)
		{
			mouseDown = false;
			int X = e.X / dx;
			int Y = e.Y / dy;
			if (X >= 0 && Y >= 0 && X < Columns && Y < Rows)
			{
				curX = X;
				curY = Y;
				// The release cell always becomes pTo, even if the pointer never left the anchor
				// cell, so a plain click toggles one cell.
				pTo.X = curX;
				pTo.Y = curY;
				// The corners are sorted in place so the loops run upward, e.g. a drag from (2, 5)
				// to (0, 3) becomes (0, 3) to (2, 5) and toggles 9 cells.
				if (pFrom.X > pTo.X)
				{
					int temp = pTo.X;
					pTo.X = pFrom.X;
					pFrom.X = temp;
				}
				if (pFrom.Y > pTo.Y)
				{
					int temp = pTo.Y;
					pTo.Y = pFrom.Y;
					pFrom.Y = temp;
				}
				// After a press outside the grid, pFrom is still (-1, -1); the sort keeps it there
				// because -1 is below any cell index, so nothing is toggled.
				if (pFrom != pNULL && pTo != pNULL)
				{
					for (int x = pFrom.X; x <= pTo.X; x++)
					{
						for (int y = pFrom.Y; y <= pTo.Y; y++)
						{
							// Cells are toggled, not set, so dragging over a selected region
							// clears it.
							timeslotGrid[x, y].Selected = !timeslotGrid[x, y].Selected;
						}
					}
					// Resetting both ends lets the next MouseDown take a fresh anchor.
					pFrom = pNULL;
					pTo = pNULL;
					lblGrid.Invalidate();
				}
			}
			else
			{
				// A release outside the grid cancels the drag, so the next MouseDown takes a new anchor.
				pFrom = pNULL;
				pTo = pNULL;
				lblGrid.Invalidate();
			}
		}

		/// <summary>
		/// Mouse Move Event selectes 'to' slot
		/// </summary>
		void lblGrid_MouseMove(object sender, MouseEventArgs e)
		{
			int X = e.X / dx;
			int Y = e.Y / dy;
			// Returning while the pointer stays in the same cell avoids a repaint on every pixel
			// of movement.
			if (X == curX && Y == curY) return;
			if (X >= 0 && Y >= 0 && X < Columns && Y < Rows)
			{
				curX = X;
				curY = Y;
				// Without a held button only curX and curY move, so hovering never changes pTo.
				if (mouseDown)
				{
					pTo.X = curX;
					pTo.Y = curY;
					lblGrid.Invalidate();
				}
			}
		}

		#region TimeRange Methods

		/// <summary>
		/// Sets the TimeSlot corresponding to the TimeRange as selected
		/// </summary>
		/// <param name="range"></param>
		public void AddTimeRange(TimeRange range)
		{
			// An EndHour of 0 means the range runs to midnight, since TimeRange wraps hour 24 to
			// 0; e.g. Sunday 22-00 selects rows 22 and 23.
			int end = range.EndHour == 0 ? Rows : range.EndHour;
			for (int i = range.StartHour; i < end; i++)
			{
				// DayOfWeek counts Sunday as 0, so adding 6 mod 7 puts Monday in column 0 and
				// Sunday in column 6.
				int col = ((int)range.DayOfWeek + 6) % 7;
				// Only selects, so ranges are merged into the existing selection rather than
				// replacing it.
				timeslotGrid[col, i].Selected = true;
			}
			lblGrid.Invalidate();
		}

		/// <summary>
		/// Sets the corresponding TimeSlots as selected
		/// </summary>
		/// <param name="ranges">List of TimeRange</param>
		public void SetTimeRanges(TimeRangeCollection ranges)
		{
			// Each range is added on top of the current selection; the order of the ranges does
			// not change the result.
			foreach (TimeRange range in ranges)
			{
				AddTimeRange(range);
			}
		}

		/// <summary>
		/// Sets the corresponding TimeSlots as selected
		/// </summary>
		/// <param name="ranges">Array of TimeRange</param>
		public void SetTimeRanges(TimeRange[] ranges)
		{
			foreach (TimeRange range in ranges)
			{
				AddTimeRange(range);
			}
		}

		/// <summary>
		/// Parses the selected grid and returns a list of TimeRange as the grid is parsed.
		/// Checks the 'Selected' property of the TimeSlot corresponding to each cell.
		/// </summary>
		/// <returns></returns>
		public TimeRangeCollection GetTimeRanges()
		{
			// Scans column by column, top to bottom, collecting each unbroken run of selected
			// cells; from is the run's first slot and to its latest.
			TimeRangeCollection result = new TimeRangeCollection();
			TimeSlot from = null, to = null;
			for (int col = 0; col < _columns; col++)
			{
				for (int row = 0; row < _rows; row++)
				{
					if (timeslotGrid[col, row].Selected)
					{
						if (from == null)
						{
							from = timeslotGrid[col, row];
							to = timeslotGrid[col, row];
						}
						else
						{
							to = timeslotGrid[col, row];
						}
						
						// A run is closed at the last row, so no range crosses into the next day,
						// e.g. Monday rows 20 to 23 yield Monday 20-00.
						if (row == (Rows - 1)) //check end of column
						{
							TimeRange range = new TimeRange(from, to);
							result.Add(range);
							from = null;
							to = null;
						}
					}
					else
					{
						// An unselected cell ends any open run, e.g. rows 8, 9 and 10 selected
						// give a range 08-11, because the end is the last hour plus one.
						if (to != null)
						{
							TimeRange range = new TimeRange(from, to);
							result.Add(range);
							from = null;
							to = null;
						}
					}
				}
			}
			return result;
		}
		#endregion

		#region Generated Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer's component container is released here; base.Dispose disposes the
			// control and its child controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.SuspendLayout();
            // panelEx1
            this.panelEx1.AutoScroll = true;
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(343, 305);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            this.panelEx1.Resize += new System.EventHandler(this.panelEx1_Resize);
            // TimeTable
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.Name = "TimeTable";
            this.Size = new System.Drawing.Size(343, 305);
            this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}

	#region TimeSlot

	/// <summary>
	/// One hour-long cell of the grid, identified by its column X and row Y; equality, ordering and
	/// hashing use only these two, never Selected, the day or the hour.
	/// </summary>
	public class TimeSlot
	{
		private DayOfWeek _dayOfWeek;
		private int _hour;
		private int _minute;

		private int _x;
		private int _y;

		private bool _selected;

		/// <summary>
		/// Is the slot selected for TimeRange calculations
		/// </summary>
		public bool Selected
		{
			set { _selected = value; }
			get { return _selected; }
		}

		/// <summary>
		/// Gets the DayOfWeek on which the slot occurs
		/// </summary>
		public DayOfWeek DayOfWeek
		{
			get { return _dayOfWeek; }
		}

		/// <summary>
		/// Gets the starting hour of the TimeSlot
		/// </summary>
		public int StartHour
		{
			get { return _hour; }
		}

		/// <summary>
		/// Gets the strating minute of the TimeSlot
		/// </summary>
		public int StartMinute
		{
			get { return _minute; }
		}

		public int X
		{
			get { return _x; }
		}

		public int Y
		{
			get { return _y; }
		}

		#region Constructors

		/// <summary>
		/// Monday 00:00 at cell (0, 0), consistent with the column mapping of the other
		/// constructors.
		/// </summary>
		public TimeSlot()
		{
			_selected = false;
			_x = 0;
			_y = 0;
			_dayOfWeek = DayOfWeek.Monday;
			_hour = 0;
			_minute = 0;
		}

		public TimeSlot(int x, int y)
		{
			_selected = false;
			_x = x;
			_y = y;
			// Column 0 is Monday: (x + 1) % 7 gives Monday for 0 and Sunday, value 0, for 6.
			_dayOfWeek = (DayOfWeek)((x + 1) % 7);
			_hour = y;
			_minute = 0;
		}

		public TimeSlot(DayOfWeek dayofweek, int hour)
		{
			_selected = false;
			_dayOfWeek = dayofweek;
			// Inverse of the column mapping above: Monday gives 0, and Sunday's -1 is moved to
			// column 6.
			_x = (int)(dayofweek) - 1;
			if (_x < 0) _x = 6;
			_y = hour;
			_hour = hour;
			_minute = 0;
		}
		#endregion

		#region overrides

		public static bool operator ==(TimeSlot t1, TimeSlot t2)
		{
			// Casting to object makes the null checks compare references, so this operator does
			// not call itself.
			if ((object)t1 == null)
			{
				if ((object)t2 == null)
					return true;
				else
					return false;
			}
			if ((object)t2 == null)
			{
				return false;
			}
			return (t1.X == t2.X && t1.Y == t2.Y);
		}

		public static bool operator !=(TimeSlot t1, TimeSlot t2)
		{
			return !(t1 == t2);
		}

		public static bool operator <(TimeSlot t1, TimeSlot t2)
		{
			// Orders column first, then row, matching the scan order in GetTimeRanges; both
			// operands are dereferenced, so a null operand throws NullReferenceException.
			if (t1.X < t2.X) return true;
			else if (t1.X == t2.X && t1.Y < t2.Y) return true;
			else return false;
		}

		public static bool operator <=(TimeSlot t1, TimeSlot t2)
		{
			if (t1 < t2 || t1 == t2)
				return true;
			else
				return false;
		}

		public static bool operator >(TimeSlot t1, TimeSlot t2)
		{
			if (t1.X > t2.X) return true;
			else if (t1.X == t2.X && t1.Y > t2.Y) return true;
			else return false;
		}

		public static bool operator >=(TimeSlot t1, TimeSlot t2)
		{
			if (t1 > t2 || t1 == t2)
				return true;
			else
				return false;
		}

		public override bool Equals(object o)
		{
			try
			{
				// A null argument casts to null and compares unequal; any other type makes the
				// cast throw InvalidCastException, which is caught and becomes false.
				return (this == (TimeSlot)o);
			}
			catch
			{
				return false;
			}
		}

		public override int GetHashCode()
		{
			// Unique across the 7 columns, e.g. cell (3, 2) hashes to 17, and consistent with ==
			// since both use only X and Y.
			return this.Y * 7 + this.X;
		}

		/// <summary>
		/// Gets the value of the TimeSlot in the format:
		/// &lt;DayOfWeek&gt; &lt;Hour&gt;:&lt;Minute&gt;
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return DayOfWeekString() + " " + TimeString();
		}

		public string DayOfWeekString()
		{
			// A value outside the seven cases leaves the empty string.
			string dayOfWeek = "";
			switch (this.DayOfWeek)
			{
				case DayOfWeek.Sunday:
					dayOfWeek = "Chủ nhật";
					break;
				case DayOfWeek.Monday:
					dayOfWeek = "Thứ hai";
					break;
				case DayOfWeek.Tuesday:
					dayOfWeek = "Thứ ba";
					break;
				case DayOfWeek.Wednesday:
					dayOfWeek = "Thứ tư";
					break;
				case DayOfWeek.Thursday:
					dayOfWeek = "Thứ năm";
					break;
				case DayOfWeek.Friday:
					dayOfWeek = "Thứ sáu";
					break;
				case DayOfWeek.Saturday:
					dayOfWeek = "Thứ bảy";
					break;
			}
			return dayOfWeek;
		}

		public string TimeString()
		{
			// Always on the hour, e.g. "08:00", since every constructor sets _minute to 0.
			return StartHour.ToString("00") + ":" + StartMinute.ToString("00");
		}

		#endregion
	}

	#endregion

	#region TimeRange

	/// <summary>
	/// An hour span on one day, with EndHour exclusive and wrapped, so a span ending at midnight
	/// has EndHour 0.
	/// </summary>
	public class TimeRange
	{
		int _startHour, _endHour;
		DayOfWeek _dayOfWeek;

		public int StartHour
		{
			get { return _startHour; }
		}

		public int EndHour
		{
			get { return _endHour; }
		}

		public DayOfWeek DayOfWeek
		{
			get { return _dayOfWeek; }
		}

		#region Constructors

		public TimeRange()
		{
			// Start and end of -1 lie outside every grid row.
			_startHour = -1;
			_endHour = -1;
			_dayOfWeek = DayOfWeek.Sunday;
		}

		public TimeRange(TimeSlot timeSlot)
		{
			this._startHour = timeSlot.StartHour;
			// (hour + 1) % 24 turns the slot ending at midnight into EndHour 0, e.g. slot 23 gives
			// 23-00.
			this._endHour = (timeSlot.StartHour + 1) % 24;
			this._dayOfWeek = timeSlot.DayOfWeek;
		}

		public TimeRange(TimeSlot fromTimeSlot, TimeSlot toTimeSlot)
		{
			// The day always comes from fromTimeSlot while the hours come from both slots, so
			// slots from different days yield from's day with mixed hours.
			this._dayOfWeek = fromTimeSlot.DayOfWeek;
			// The earlier slot by column-then-row order gives the start, e.g. from Monday 10 and
			// to Monday 8 give 08-11.
			if (fromTimeSlot < toTimeSlot)
			{
				this._startHour = fromTimeSlot.StartHour;
				this._endHour = (toTimeSlot.StartHour + 1) % 24;
			}
			else if (fromTimeSlot > toTimeSlot)
			{
				this._startHour = toTimeSlot.StartHour;
				this._endHour = (fromTimeSlot.StartHour + 1) % 24;
			}
			else
			{
				this._startHour = fromTimeSlot.StartHour;
				this._endHour = (fromTimeSlot.StartHour + 1) % 24;
			}
		}

		/// <summary>
		/// Stores the values as given, with no range check or wrapping.
		/// </summary>
		public TimeRange(DayOfWeek dayofweek, int start, int end)
		{
			this._dayOfWeek = dayofweek;
			this._startHour = start;
			this._endHour = end;
		}

		#endregion

		#region overrides

		/// <summary>
		/// Gets the value of the TimeRange in the format:
		/// &lt;DayOfWeek&gt; &lt;Start Hour&gt;-&lt;End Hour&gt;
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return DayOfWeekString() + " " + TimeString();
		}

		public string DayOfWeekString()
		{
			string dayOfWeek = "";
			switch (this.DayOfWeek)
			{
				case DayOfWeek.Sunday:
					dayOfWeek = "Chủ nhật";
					break;
				case DayOfWeek.Monday:
					dayOfWeek = "Thứ hai";
					break;
				case DayOfWeek.Tuesday:
					dayOfWeek = "Thứ ba";
					break;
				case DayOfWeek.Wednesday:
					dayOfWeek = "Thứ tư";
					break;
				case DayOfWeek.Thursday:
					dayOfWeek = "Thứ năm";
					break;
				case DayOfWeek.Friday:
					dayOfWeek = "Thứ sáu";
					break;
				case DayOfWeek.Saturday:
					dayOfWeek = "Thứ bảy";
					break;
			}
			return dayOfWeek;
		}

		public string TimeString()
		{
			// e.g. "08-11"; a span to midnight shows as "22-00".
			return StartHour.ToString("00") + "-" + EndHour.ToString("00");
		}
		#endregion
	}

	#endregion

	#region TimeRange Collection Classes

	/// <summary>
	/// Typed wrapper over CollectionBase; Contains and IndexOf rely on Equals, which TimeRange does
	/// not override, so they match by reference.
	/// </summary>
	public class TimeRangeCollection : System.Collections.CollectionBase
	{
		public TimeRange this[int index]
		{
			get
			{
				return ((TimeRange)List[index]);
			}
			set
			{
				List[index] = value;
			}
		}

		public int IndexOf(TimeRange item)
		{
			return List.IndexOf(item);
		}

		public int Add(TimeRange item)
		{
			return (List.Add(item));
		}

		public void Remove(TimeRange item)
		{
			// Goes through InnerList, which skips CollectionBase's OnValidate and OnRemove hooks,
			// and does nothing when the item is absent.
			InnerList.Remove(item);
		}

		public void CopyTo(Array array, int index)
		{
			List.CopyTo(array, index);
		}

		public void AddRange(TimeRangeCollection collection)
		{
			for (int i = 0; i < collection.Count; i++)
				List.Add(collection[i]);
		}

		public void AddRange(TimeRange[] collection)
		{
			for (int i = 0; i < collection.Length; i++)
				List.Add(collection[i]);
		}

		public bool Contains(TimeRange item)
		{
			return List.Contains(item);
		}

		public void Insert(int index, TimeRange item)
		{
			List.Insert(index, item);
		}

		public TimeRangeEnumerator GetTimeRangeEnumerator()
		{
			return new TimeRangeEnumerator(this);
		}
	}

	/// <summary>
	/// Wraps a TimeRangeCollection as an IEnumerable that reads it by index each time an
	/// enumeration starts.
	/// </summary>
	public class TimeRangeEnumerator : System.Collections.IEnumerable
	{
		/// <summary>
		/// This empty collection is replaced by the constructor's argument.
		/// </summary>
		TimeRangeCollection list = new TimeRangeCollection();

		public TimeRangeEnumerator(TimeRangeCollection timeRangeList)
		{
			this.list = timeRangeList;
		}

		#region IEnumerable Members

		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public IEnumerator GetEnumerator()
		{
			// Count is read on every step, so ranges added or removed during enumeration show up
			// instead of raising an error.
			for (int i = 0; i < list.Count; i++)
				yield return this.list[i];
		}

		#endregion
	}

	#endregion
}
