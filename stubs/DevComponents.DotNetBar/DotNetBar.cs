// Stand-in for DevComponents.DotNetBar: a small working replacement, written from the calls that
// TimeTable makes, and built as an assembly of the same name so that the real one can take its
// place. It holds only the members those calls use.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	#region Enums

	/// <summary>
	/// How a control takes its colour scheme.
	/// </summary>
	public enum eDotNetBarStyle
	{
		StyleManagerControlled
	}

	/// <summary>
	/// The parts of the colour scheme that a colour can be taken from.
	/// </summary>
	public enum eColorSchemePart
	{
		PanelBackground,
		PanelBackground2,
		PanelBorder,
		PanelText
	}

	/// <summary>
	/// The border drawn around a panel.
	/// </summary>
	public enum eBorderType
	{
		SingleLine
	}

	#endregion

	#region LabelX

	/// <summary>
	/// A label.
	/// </summary>
	public class LabelX : Label
	{
	}

	#endregion

	#region PanelEx

	/// <summary>
	/// A colour taken from a part of the colour scheme, each part being a system colour.
	/// </summary>
	public class SchemeColor
	{
		private eColorSchemePart _part;
		private Color _color;

		public SchemeColor(Color color)
		{
			_color = color;
		}

		public eColorSchemePart ColorSchemePart
		{
			get { return _part; }
			set
			{
				_part = value;
				switch (value)
				{
					case eColorSchemePart.PanelBackground:
						_color = SystemColors.Control;
						break;
					case eColorSchemePart.PanelBackground2:
						_color = SystemColors.ControlLight;
						break;
					case eColorSchemePart.PanelBorder:
						_color = SystemColors.ControlDark;
						break;
					case eColorSchemePart.PanelText:
						_color = SystemColors.ControlText;
						break;
				}
			}
		}

		public Color Color
		{
			get { return _color; }
		}
	}

	/// <summary>
	/// The look of a PanelEx: its background gradient, border and text colour.
	/// </summary>
	public class PanelExStyle
	{
		public StringAlignment Alignment { get; set; }

		public SchemeColor BackColor1 { get; } = new SchemeColor(SystemColors.Control);

		public SchemeColor BackColor2 { get; } = new SchemeColor(SystemColors.Control);

		public SchemeColor BorderColor { get; } = new SchemeColor(SystemColors.ControlDark);

		public SchemeColor ForeColor { get; } = new SchemeColor(SystemColors.ControlText);

		/// <summary>
		/// The border drawn around the panel; none while unset.
		/// </summary>
		public eBorderType? Border { get; set; }

		public int GradientAngle { get; set; }
	}

	/// <summary>
	/// A panel painted as its Style says: a background from BackColor1 to BackColor2 at
	/// GradientAngle, a single-line border in BorderColor, and ForeColor for its text.
	/// </summary>
	public class PanelEx : Panel
	{
		private PanelExStyle _style = new PanelExStyle();

		public PanelEx()
		{
			this.ResizeRedraw = true;
			this.DoubleBuffered = true;
		}

		public Color CanvasColor { get; set; }

		public eDotNetBarStyle ColorSchemeStyle { get; set; }

		public PanelExStyle Style
		{
			get { return _style; }
		}

		/// <summary>
		/// The text colour, which the child controls inherit, is the style's ForeColor.
		/// </summary>
		public override Color ForeColor
		{
			get { return _style.ForeColor.Color; }
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			Rectangle rect = this.ClientRectangle;
			if (rect.Width <= 0 || rect.Height <= 0) return;
			using (LinearGradientBrush brush = new LinearGradientBrush(rect, _style.BackColor1.Color,
				_style.BackColor2.Color, _style.GradientAngle))
			{
				e.Graphics.FillRectangle(brush, rect);
			}
			if (_style.Border == eBorderType.SingleLine)
			{
				using (Pen pen = new Pen(_style.BorderColor.Color))
				{
					e.Graphics.DrawRectangle(pen, 0, 0, rect.Width - 1, rect.Height - 1);
				}
			}
		}
	}

	#endregion
}
