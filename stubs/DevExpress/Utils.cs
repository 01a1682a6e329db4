// Stand-in for DevExpress.Utils (DevExpress XtraGrid suite): the style, alignment and format types that the
// grid stand-in in this folder uses. Written from the callers in 010 .../Custom/AvROGrid.cs.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public enum HorzAlignment
	{
		Default = 0,
		Near = 1,
		Center = 2,
		Far = 3
	}

	public enum VertAlignment
	{
		Default = 0,
		Top = 1,
		Center = 2,
		Bottom = 3
	}

	[Flags]
	public enum StyleOptions
	{
		None = 0,
		StyleEnabled = 1,
		UseBackColor = 2,
		UseDrawEndEllipsis = 4,
		UseDrawFocusRect = 8,
		UseFont = 16,
		UseForeColor = 32,
		UseHorzAlignment = 64,
		UseImage = 128,
		UseVertAlignment = 256,
		UseWordWrap = 512
	}

	public enum FormatType
	{
		None = 0,
		Numeric = 1,
		DateTime = 2,
		Custom = 3
	}

	/// <summary>
	/// Format of displayed values (a .NET format string applied to the cells).
	/// </summary>
	public class FormatInfo
	{
		private FormatType formatType = FormatType.None;
		private string formatString = "";

		public event EventHandler Changed;

		public FormatType FormatType
		{
			get { return formatType; }
			set { formatType = value; onChanged(); }
		}

		public string FormatString
		{
			get { return formatString; }
			set { formatString = value ?? ""; onChanged(); }
		}

		private void onChanged()
		{
			if (Changed != null) Changed(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Named appearance (colours, font, alignment) of one grid element, e.g. "Row", "EvenRow", "FocusedCell".
	/// </summary>
	public class ViewStyle
	{
		public ViewStyle()
		{
		}

		public ViewStyle(string styleName, string parentName, Font font, string parentStyleName, StyleOptions options,
			bool wordWrap, bool drawEndEllipsis, bool drawFocusRect, HorzAlignment horzAlignment, VertAlignment vertAlignment,
			Image image, Color backColor, Color foreColor)
		{
			StyleName = styleName;
			Font = font;
			Options = options;
			HAlignment = horzAlignment;
			VAlignment = vertAlignment;
			BackColor = backColor;
			ForeColor = foreColor;
		}

		public string StyleName { get; set; }
		public Font Font { get; set; }
		public StyleOptions Options { get; set; }
		public HorzAlignment HAlignment { get; set; }
		public VertAlignment VAlignment { get; set; }
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
	}

	/// <summary>
	/// Styles of a grid by name. Changes raise Changed so the grid repaints.
	/// </summary>
	public class ViewStyleCollection
	{
		private readonly Hashtable styly = new Hashtable();

		public event EventHandler Changed;

		public ViewStyle this[string name]
		{
			get { return (ViewStyle)styly[name]; }
		}

		public bool Contains(string name)
		{
			return styly.ContainsKey(name);
		}

		public void AddReplace(string name, ViewStyle style)
		{
			styly[name] = style;
			onChanged();
		}

		/// <summary>
		/// Adds an empty style; a name that exists already throws ArgumentException.
		/// </summary>
		public ViewStyle Add(string name, string parentName)
		{
			if (styly.ContainsKey(name))
			{
				throw new ArgumentException("Style " + name + " already exists.");
			}
			ViewStyle style = new ViewStyle();
			style.StyleName = name;
			styly.Add(name, style);
			onChanged();
			return style;
		}

		public void Remove(string name)
		{
			styly.Remove(name);
			onChanged();
		}

		private void onChanged()
		{
			if (Changed != null) Changed(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Mouse arguments whose Handled stops the grid's own processing.
	/// </summary>
	public class DXMouseEventArgs : MouseEventArgs
	{
		public DXMouseEventArgs(MouseEventArgs e)
			: base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
		{
		}

		public bool Handled { get; set; }
	}
}
