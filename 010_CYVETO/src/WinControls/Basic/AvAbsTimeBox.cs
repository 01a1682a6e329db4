using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Zadání času (hodiny a minuty).
	/// </summary>
	public class AvAbsTimeBox : DateTimePicker
	{
		public AvAbsTimeBox()
		{
			Format = DateTimePickerFormat.Custom;
			CustomFormat = "HH:mm";
		}

		/// <summary>
		/// Zadaný čas jako doba od půlnoci.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeSpan SelectedTime
		{
			get { return Value.TimeOfDay; }
			set { Value = Value.Date.Add(value); }
		}
	}
}
