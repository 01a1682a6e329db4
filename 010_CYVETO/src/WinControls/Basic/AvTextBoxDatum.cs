/*
 * Provides a date-entry control made of a masked text box, an arrow button and a popup calendar
 * form. Typed digits are completed on focus loss, parsed with the fixed culture DateFormat, and
 * kept in Avalue, where DateTime.MinValue means no date. The Datum property converts between
 * Avalue and the masked text in both directions. The control can also serve as a DataGridView
 * editing control and takes its enabled state from session access rights. The nested Calendar,
 * MonthYearPicker, ListPicker and Button classes draw themselves through the Canvas buffer;
 * initPrvku wires every event and OdstranSiObjekty unhooks them again.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.Threading;
using CYVETO.WinControls.Utils;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.WinControls;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// The class joins a masked text box and an arrow button, and owns a hidden Calendar form that
	/// is shown as a popup next to the control.
	/// </summary>
	[CYVETO.Sys.XamlPrizpusobeni.MDANameAttribute("CYVETOBasic:CYVETOTextBoxDate")]
	public class AvTextBoxDatum :
		  AvUserControl
		, ICheckable
		, IAutofillControl
		, ISecurityWinControl
		, IUID
		, ISourceProFiltry
		, IDataGridViewEditingControl
	{
		#region þdajovÈ
		private string uid = null;
		private object vlastnickeData = null;
		private bool povinne = false;
		/// <summary>
		/// Set once a warning about a date before 1.1.1753 has been checked with messages enabled,
		/// so jeDatumVPoradku shows that message box at most once per instance; nothing in this
		/// class resets it.
		/// </summary>
		private bool uzSemVaroval1753 = false;
		private string guidProPravo = null;
		/// <summary>
		/// Passed to Utils.PravaSPodminkama in RefreshSecurityStatus, which decides whether rights
		/// are checked with or without these conditions.
		/// </summary>
		private CYVETO.CYVETOFramework.Security.ConditionList condList = CYVETO.CYVETOFramework.Security.ConditionList.Empty;
		/// <summary>
		/// When true, NastavSiNahodnouHodnotu leaves the date unchanged and returns false.
		/// </summary>
		private bool nenastavovatNahodnouHodnotu = false;
		/// <summary>
		/// Detaches every handler that initPrvku attaches, so each subscription added there needs a
		/// matching removal here; then tears down the popup and the base control.
		/// </summary>
		public override void OdstranSiObjekty()
		{
			btnArrow.Click -= new EventHandler(btnArrow_Click);
			TextBox.VisibleChanged -= new EventHandler(TextBox_VisibleChanged);
			TextBox.KeyDown -= new KeyEventHandler(TextBox_KeyDown);
			TextBox.TextChanged -= new EventHandler(OnTextChanged);
			TextBox.LostFocus -= new System.EventHandler(this.vAfterLostFocus);
			DropDown.DatePicked -= new EventHandler(DropDownDatePickedHandler);
			DropDown.Deactivated -= new EventHandler(DropDownDeactivatedHandler);
			this.EnabledChanged -= new System.EventHandler(this.EnabledChangedFun);
			// Unhooks the calendar's buttons and month header and stops the header's repeat timer.
			DropDown.OdstranSiObjekty();
			base.OdstranSiObjekty();
		}
		#endregion
		#region Zapouzdreni
		public CYVETO.CYVETOFramework.Interfaces.VyplneneHodnoty ObjektVyplneneHodnoty
		{
			get
			{
				return objektVyplneneHodnoty;
			}
			set
			{
				objektVyplneneHodnoty = value;
			}
		}
		#endregion
		#region Generovani dat

		/// <summary>
		/// Metoda pro zmenu ovladaciho controlu na dany X rows
		/// </summary>
		public virtual void ZpracujZmenuPriZadani()
		{
		}

		#endregion
		/// <summary>
		/// Only stored and returned through ObjektVyplneneHodnoty; no other code in this class
		/// reads it.
		/// </summary>
		private CYVETO.CYVETOFramework.Interfaces.VyplneneHodnoty objektVyplneneHodnoty = null;
		/// <summary>
		/// Backing delegates for the three custom events, raised by vAfterLostFocus, OnTextChanged
		/// and DropDownDatePickedHandler respectively.
		/// </summary>
		private EventHandler afterLostFocus;
		private EventHandler dateChanged;
		private EventHandler dateClickChanged;

		public AvTextBoxDatum()
		{
			//Initialize the control
			initPrvku();
		}

		#region Sekce pro nastaveni prednastavenych hodnot

		public bool NenastavovatNahodnouHodnotu
		{
			get
			{
				return nenastavovatNahodnouHodnotu;
			}
			set
			{
				nenastavovatNahodnouHodnotu = value;
			}
		}

		/// <summary>
		/// Goes through the Datum setter, so the text box shows the current time's date and Avalue
		/// keeps the full time; returns whether a value was set.
		/// </summary>
		public bool NastavSiNahodnouHodnotu()
		{
			bool retValue = false;
			if (!nenastavovatNahodnouHodnotu)
			{
				Datum = DateTime.Now;
				retValue = true;
			}
			return retValue;
		}

		private string[] povoleneOperatory;
		public string[] PovoleneOperatory
		{
			get
			{
				return povoleneOperatory;
			}
		}
		private string prednastavitOperator;
		public string PrednastavitOperator
		{
			get
			{
				return prednastavitOperator;
			}
		}
		private string hodnotaKPredvyplneni;
		public string HodnotaKPredvyplneni
		{
			get
			{
				return hodnotaKPredvyplneni;
			}
		}
		/// <summary>
		/// Parses configuration strings in which the literal "null" (any case) leaves the field
		/// null. Operators are separated by '|', e.g. "=|&lt;|&gt;" gives three entries and "="
		/// gives one. None of the arguments may be null, because ToLower is called on each.
		/// </summary>
		public AvTextBoxDatum(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni)
			: this()
		{

			if (_povoleneOperatory.ToLower() != "null")
			{
				if (_povoleneOperatory.IndexOf("|") == -1)
				{
					povoleneOperatory = new string[] { _povoleneOperatory };
				}
				else
				{
					povoleneOperatory = _povoleneOperatory.Split('|');
				}
			}
			if (_prednastavitOperator.ToLower() != "null")
			{
				prednastavitOperator = _prednastavitOperator;
			}
			if (_hodnotaKPredvyplneni.ToLower() != "null")
			{
				hodnotaKPredvyplneni = _hodnotaKPredvyplneni;
			}
		}
		#endregion

		#region ISourceProFiltry Members
		/// <summary>
		/// Metoda pro ziskani DataViewu, ktery se pouzije pro vytvoreni ciselniku
		/// </summary>
		public virtual System.Data.DataView DataProCiselnik
		{
			// The date box supplies no code-list data, so this and the other filter-source members
			// return null or false.
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Metoda pro urceni, jestli je mozne vybrat vice radku, nebo je zvolen jedine pro filtrovani
		/// </summary>
		public bool Multiselect
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Metoda pro urceni, zda se maji pozadovena data ukladat do docasne tabulky (true), nebo budou ukladana do virtualni SessionTabulky (false)
		/// </summary>
		public bool UseTempTable
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// mala by byt vzdy false
		/// </summary>
		public bool NewWindow
		{
			get
			{
				return false;
			}
		}

		public string[] DataSetNames
		{
			get
			{
				return null;
			}
		}

		public string[] PublicNames
		{
			get
			{
				return null;
			}
		}

		public string DetailField
		{
			get
			{
				return null;
			}
		}

		public string DisplayField
		{
			get
			{
				return null;
			}
		}

		public string KeyField
		{
			get
			{
				return null;
			}
		}

		public string GuidProXML
		{
			get
			{
				return null;
			}
		}
		#endregion
		#region Events
		/// <summary>
		/// Raised after a focus loss, once vAfterLostFocus has completed and rewritten the text.
		/// </summary>
		public event EventHandler AfterLostFocus
		{
			add 
			{
				afterLostFocus += value;
			}
			remove 
			{
				afterLostFocus -= value;
			}
		}

		/// <summary>
		/// Raised from OnTextChanged only when a newly parsed date differs from Avalue.
		/// </summary>
		public event EventHandler DateChanged
		{
			add 
			{
				dateChanged += value;
			}
			remove 
			{
				dateChanged -= value;
			}
		}

		/// <summary>
		/// Raised when a day is picked in the popup, before Datum is assigned, so handlers still
		/// see the previous date.
		/// </summary>
		public event EventHandler DateClickChanged
		{
			add 
			{
				dateClickChanged += value;
			}
			remove 
			{
				dateClickChanged -= value;
			}
		}
		#endregion
		#region Eventhandlers
		/// <summary>
		/// Completes partial input when the text box loses focus. The mask keeps two dots in
		/// TextSMaskou, so day, month and year are split into three parts. numeric returns -1 for a
		/// part with no digits. For example, "05.03.24__" becomes day 5, month 3 and year 2024, and
		/// is written back as the digits "05032024".
		/// </summary>
		private void vAfterLostFocus(object sender, EventArgs e)
		{
			// doplnit chybejici hodnoty
			string[] strDatum  = TextBox.TextSMaskou.Split('.');
			int nCount;
			if (numeric(strDatum[0]) != -1 ||
				numeric(strDatum[1]) != -1 ||
				numeric(strDatum[2]) != -1)
			{
				// Two-digit years are expanded: 0-9 become "200n", 10-69 become "20nn" and 70-99
				// become "19nn", so 7 gives 2007, 12 gives 2012 and 85 gives 1985. A missing year
				// (-1) takes the current year.
				nCount = numeric(strDatum[2]);
				strDatum[2] = nCount.ToString();
				if (nCount < 0) strDatum[2] = DateTime.Now.Year.ToString();
				if (nCount >= 0 && nCount <= 99) // rok dal maly rozsah hodnot 00-99
				{
					if (nCount < 70)
					{		//mala cisla jako 1 a 0 jsou take mozne
						if (nCount < 10)
						{
							strDatum[2] = "200" + nCount.ToString();		
						}
						else
						{
							strDatum[2] = "20" + nCount.ToString();		
						}
					}
					else
					{
						strDatum[2] = "19" + nCount.ToString();		
					}
				}
				
				// A missing month takes the current month, 0 becomes 1 and anything above 12
				// becomes 12.
				nCount = numeric(strDatum[1]);
				strDatum[1] = nCount.ToString();
				if (nCount < 0) strDatum[1] = DateTime.Now.Month.ToString();
				if (nCount == 0) strDatum[1] = "1";
				if (nCount > 12) strDatum[1] = "12";
				
				// nCount keeps the day from here on, so the month-length checks below compare the
				// day number, and a day below 1 becomes 1.
				nCount = numeric(strDatum[0]);
				strDatum[0] = nCount.ToString();
				if (nCount < 1) strDatum[0] = "1";

				strDatum[1].Replace("0","");
				// Clamps the day to the month's length. February uses DateTime.IsLeapYear on the
				// year completed above, so 30.2.2023 becomes 28.2.2023 and 30.2.2024 becomes
				// 29.2.2024.
				if (strDatum[1] == "1" || strDatum[1] == "3" || strDatum[1] == "5" ||
					strDatum[1] == "7" || strDatum[1] == "8" || strDatum[1] == "10" ||
					strDatum[1] == "12")
				{ // zkontroluj dny 1 3 5 7 8 10 12
					if (nCount > 31) strDatum[0] = "31";
				}
				else
				{
					if (strDatum[1] == "2")
					{  //zkontroluj Ãºnor
						if (DateTime.IsLeapYear(Convert.ToInt32(strDatum[2])))
						{
							if (nCount > 29) strDatum[0] = "29";

						}
						else
						{
							if (nCount > 28) strDatum[0] = "28";
						}
					}
					else
					{     //kontrola ostatnich mesicu mimo unoru
						if (nCount > 30) strDatum[0] = "30";
					}
				}
				// ## musi byt na dvou mistech
				if (strDatum[0].Length == 1) strDatum[0] = "0" + strDatum[0];
				if (strDatum[1].Length == 1) strDatum[1] = "0" + strDatum[1];
				// A three-digit year such as 123 is padded to "0123" so that it fills the
				// four-digit mask.
				if (strDatum[2].Length == 3) strDatum[2] = "0" + strDatum[2];
				// Written without dots because the mask supplies them. Setting Text raises
				// TextChanged, so OnTextChanged reparses the result.
				TextBox.Text = 
					strDatum[0] + 
					strDatum[1] +
					strDatum[2];

				// ## end - doplnit chybejici hodnoty
			}
			else
			{
				// No part had any digit, so the text resets to the mask string, as
				// TextBox_VisibleChanged does for a null date.
				TextBox.Text = TextBox.Mask;
			}

			DateTime Datum = DateTime.MinValue;
			// Rechecks the normalised text with messages enabled, so a date before 1753 can raise
			// the one-time warning; the parsed value itself is discarded here.
			this.jeDatumVPoradku(out Datum, true);
			if (this.afterLostFocus != null)
				afterLostFocus(this, new EventArgs());
		}

		/// <summary>
		/// Copies the enabled field, not base.Enabled, to the children, so an access-based disable
		/// in refreshniZobrazeni does not change this flag. A disabled text box is also made
		/// read-only.
		/// </summary>
		private void EnabledChangedFun(object sender, System.EventArgs e)
		{
			TextBox.Enabled = enabled;
			TextBox.ReadOnly = !enabled;
			DropDown.Enabled = enabled;
			btnArrow.Enabled = enabled;
		}

		private void InitializeComponent()
		{ 
			//
			// Control
			//
			this.Name = "AvTextBoxDatum";
		}
		#endregion
		#region LocalVariables
		/// <summary>
		/// Independent of Enabled: it locks only the text and the arrow button, and the control
		/// keeps its focus behaviour.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return TextBox.ReadOnly;
			}
			set
			{
				TextBox.ReadOnly = value;
				btnArrow.Enabled = !value;
			}
		}
		#endregion

		AvTextBoxMask TextBox = new AvTextBoxMask ();
		AvXPComboButton btnArrow = new AvXPComboButton();
		/// <summary>
		/// Holds the last parsed or assigned date, including any time part; DateTime.MinValue means
		/// no date.
		/// </summary>
		DateTime Avalue = DateTime.MinValue;
		Calendar DropDown = new Calendar();

		/// <summary>
		/// When true, picking today's date from the calendar stores the server's current time
		/// instead of midnight. When false, the Datum getter of an enabled control truncates a
		/// value on today's date to midnight.
		/// </summary>
		private bool dorovnavatDnesek = true;
		private CYVETO.CYVETOFramework.Security.Pristupnosti pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Write;
		/// <summary>
		/// Kept apart from base.Enabled because refreshniZobrazeni combines it with pristup to
		/// decide the real enabled state.
		/// </summary>
		private bool enabled = true;
		
		/// <summary>
		/// A fixed culture shared by all instances and by MonthYearPicker's heading. It is used to
		/// parse TextSMaskou and to format short dates with dots.
		/// </summary>
		private static CultureInfo DateFormat = new CultureInfo(1029, false);
		


		/// <summary>
		/// Builds the child layout and subscriptions once, from the constructor. The sizes set here
		/// are later replaced by OnResize.
		/// </summary>
		private void initPrvku()
		{

			// Stops the inner box from setting a random value of its own; this control's
			// NastavSiNahodnouHodnotu handles that instead.
			TextBox.NenastavovatNahodnouHodnotu = true;
			TextBox.AcceptsReturn = true;
			
			TextBox.AutoSize = false;
			// 
			// TextBox
			// 
			TextBox.Location = new System.Drawing.Point(88, 8);
			// Two-digit day, two-digit month and four-digit year. In this class Text is written as
			// bare digits and TextSMaskou with the dots.
			TextBox.Mask = "##.##.####";
			TextBox.Name = "TextBox";
			TextBox.Povinne = false;
			TextBox.Size = new System.Drawing.Size(27, 20);
			TextBox.TabIndex = 1;
			
			// 
			// btnArrow
			// 
			btnArrow.Location = new System.Drawing.Point(TextBox.Width + TextBox.Left, -1);
			btnArrow.Name = "btnArrow";
			btnArrow.ParentUID = null;
			if (Enviroment.VisualStyleClient == CYVETO.CYVETOFramework.Enviroment.VisualStyleEnum.XP)
			{
				btnArrow.Size = new System.Drawing.Size( (TextBox.Height )- 4, 16);
			}
			else
			{
				btnArrow.Size = new System.Drawing.Size( (TextBox.Height) - 4, 16);
			}
			btnArrow.Click += new EventHandler(btnArrow_Click);

			// 
			// AvTextBoxDatum
			// 
			this.Font = TextBox.Font;
			this.ClientSize = new System.Drawing.Size(87, 21);
			TextBox.VisibleChanged += new EventHandler(TextBox_VisibleChanged);
			TextBox.KeyDown += new KeyEventHandler(TextBox_KeyDown);
			TextBox.TextChanged += new EventHandler(OnTextChanged);
			// LostFocus drives the completion of partial dates in vAfterLostFocus.
			TextBox.LostFocus += new System.EventHandler(this.vAfterLostFocus);
			this.Controls.Add(TextBox);
			this.Controls.Add(btnArrow);

			//DropDown
			DropDown.DatePicked += 
				new EventHandler(DropDownDatePickedHandler);
			DropDown.Deactivated +=
				new EventHandler(DropDownDeactivatedHandler);			
			this.EnabledChanged += 
				new System.EventHandler(this.EnabledChangedFun);
			this.TabStop = true;
		}
		#region Functions
		/// <summary>
		/// Opens the popup. The text is first rewritten from Avalue, the calendar then gets its
		/// starting date, and the form is placed next to the control in screen coordinates.
		/// </summary>
		private void btnArrow_Click(object sender, EventArgs e)
		{
			Graphics g = this.CreateGraphics();
			Rectangle rc = new Rectangle(this.ClientSize.Width-16,1,16,18);
			this.Invalidate();
			this.Update();

			string strDateTimeOut;
			// Pads the short date to fixed positions. For example, "5.3.2024" gets a leading zero
			// because its first dot sits at index 1, giving "05.3.2024". Its second dot sits at
			// index 4, so a zero is inserted after the first dot, giving "05.03.2024". Removing
			// the dots gives "05032024".
			string strTemp = Avalue.ToString("d", DateFormat);
			if (strTemp.IndexOf(".") < 2)
			{
				strTemp = "0" + strTemp;
			}
			if (strTemp.IndexOf(".", 3) < 5)
			{
				strTemp = strTemp.Substring(0, 2) + "0" + strTemp.Substring(3);
			}
			strDateTimeOut = strTemp.Replace(".", "");
			strDateTimeOut = strDateTimeOut.Replace(" ", "");
			TextBox.Text = Avalue == DateTime.MinValue ? "" : strDateTimeOut;

			if (Avalue == DateTime.MinValue || TextBox.Text.Length < 1)
			{
				// With no date, the calendar opens at the server's current date rather than the
				// local clock.
				DropDown.Value = Enviroment.ServerInfo.Now;
			}
			else
			{
				DropDown.Value = Avalue;
			}

			Size popupSize = DropDown.Size;
			Point topLocation = this.PointToScreen(Point.Empty);
			Point bottomLocation = new Point(topLocation.X, topLocation.Y + this.Height);
			// Prefers opening below the control; CalcLocation may flip the popup above it or shift
			// it sideways.
			Point location = CalcLocation(bottomLocation, topLocation, popupSize);
			DropDown.Visible = true;
			DropDown.Location = location;
			DropDown.TopMost = true;
			// TopMost and Activate make the popup the active window, so clicking elsewhere raises
			// its Deactivated event and DropDownDeactivatedHandler hides it.
			DropDown.Activate();
		}

		/// <summary>
		/// Returns the popup's top-left corner. It sits below the control unless the bottom
		/// overflow is positive and larger than the top overflow, in which case it opens above. For
		/// example, with a working-area bottom of 1040, a control from 979 to 1000 and a popup
		/// height of 162, bottomEdge is 1162 and the overflow is 122. The top overflow is negative,
		/// so the popup is placed at Y 817.
		/// </summary>
		public static Point CalcLocation(Point bottomLocation, Point topLocation, Size popupSize)
		{
			Point location = bottomLocation;
			Rectangle workingArea = SystemInformation.WorkingArea;
			// With several monitors, the working area of the screen under the control's top is
			// used when both points are on it; otherwise the area of the screen under its bottom
			// edge is used.
			if (SystemInformation.MonitorCount > 1)
			{
				Screen bottomScreen = Screen.FromPoint(bottomLocation);
				Screen topScreen = Screen.FromPoint(topLocation);
				if (bottomScreen.Equals(topScreen))
				{
					workingArea = topScreen.WorkingArea;
				}
				else
				{
					workingArea = bottomScreen.WorkingArea;
				}
			}
			int bottomEdge = bottomLocation.Y + popupSize.Height;
			int topEdge = topLocation.Y - popupSize.Height;
			int overflowBottom = bottomEdge - workingArea.Bottom;
			int overflowTop = workingArea.Top - topEdge;
			if (overflowBottom > 0 && overflowBottom > overflowTop)
			{
				location = topLocation;
				location.Y -= popupSize.Height;
			}
			// Shifts the popup left to fit the right edge. The left clamp runs afterwards and wins
			// when the popup is wider than the working area.
			if (location.X + popupSize.Width > workingArea.Right)
			{
				location.X = workingArea.Right - popupSize.Width;
			}
			if (location.X < workingArea.Left)
			{
				location.X = workingArea.Left;
			}
			return location;
		}

		/// <summary>
		/// Re-renders the text from Datum whenever the inner box's visibility changes, writing the
		/// dotted form through TextSMaskou.
		/// </summary>
		private void TextBox_VisibleChanged ( object sender, System.EventArgs e )
		{
			DBDateTime dtDatum = this.Datum;
			if (!dtDatum.IsNull)
			{
				this.TextBox.TextSMaskou = 
					this.Datum.ToDateTime().ToString("dd.MM.yyyy");
			}
			else
			{
				this.TextBox.Text = TextBox.Mask;		
			}
		}
		#endregion
		#region  ICheckable

		[System.ComponentModel.DefaultValue(null)]
		public string UID
		{
			get
			{
				return uid;
			}
			set
			{
				uid = value;
			}
		}

		[System.ComponentModel.DefaultValue(false)]
		public bool Povinne
		{
			get
			{
				return povinne;
			}
			set
			{
				povinne = value;
			}
		}

		/// <summary>
		/// Checks only that a date is present; Povinne is not consulted here.
		/// </summary>
		public virtual bool IsValid()
		{
			bool bValid = (!this.Datum.IsNull);
			return bValid;
		}
		#endregion

		[
		System.ComponentModel.DefaultValue(false)
		]
		public bool Zvyraznit
		{
			get
			{
				return TextBox.Zvyraznit;
			}
			set
			{
				TextBox.Zvyraznit = value;
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CYVETO.CYVETOFramework.DBDateTime Datum
		{
			get
			{
				// Both an empty text and a MinValue Avalue return the null DBDateTime, which
				// callers test with IsNull.
				if (TextBox.Text == "")  return (DBDateTime)(string)null;
				if (DateTime.MinValue == Avalue) return (DBDateTime)(string)null;
				// The getter has a side effect: on an enabled control with DorovnavatDnesek false,
				// a value on today's server date is cut to midnight and stored back into Avalue.
				if (enabled && !this.dorovnavatDnesek)
				{
					if (Avalue.Date == Enviroment.ServerInfo.Now.Date)
					{
						Avalue = Enviroment.ServerInfo.Now.Date;
					}
				}

				return (DBDateTime)Avalue;
			}
			set
			{
				// A null value becomes DateTime.MinValue, which produces an empty text below.
				DateTime Datum;
				if (value.IsNull)
				{
					Datum = DateTime.MinValue;
				}
				else
				{ 
					Datum = value.ToDateTime();
				}

				string strDateTimeOut;
				// Uses the same zero-padding as btnArrow_Click, so 5.3.2024 is shown as
				// "05032024".
				string strTemp = Datum.ToString("d", DateFormat );

				if(strTemp.IndexOf(".")<2)
				{
					strTemp = "0"+strTemp;
				}
				if(strTemp.IndexOf(".",3)<5)
				{
					strTemp = strTemp.Substring(0,2)+"0"+strTemp.Substring(3);
				}

				strDateTimeOut = strTemp.Replace(".","");
				strDateTimeOut = strDateTimeOut.Replace(" ","");
				// Setting Text first raises OnTextChanged, which may set Avalue to the parsed
				// midnight date. Avalue is assigned afterwards so the exact value, time included,
				// replaces it.
				this.TextBox.Text =
					Datum == DateTime.MinValue ? "" : strDateTimeOut;
				Avalue = Datum;
				// The access-denied sentinel is shown as the DBString.AccessDeny text instead of
				// digits.
				if (Avalue == DBDateTime.AccessDeny)
				{
					TextBox.Text = DBString.AccessDeny;
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			// Spreads the font to the popup and the text box so that they all match.
			set
			{
				DropDown.Font = value;
				TextBox.Font = value;
				base.Font = value;
			}
		}

		/// <summary>
		/// Hides the popup, returns focus to the text box and processes pending messages before
		/// control returns.
		/// </summary>
		private void DropDownDeactivatedHandler(object Sender, EventArgs e)
		{
			DropDown.Visible = false;
			TextBox.Focus();
			this.ActiveControl = TextBox;
			CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
		}

		[System.ComponentModel.DefaultValue(true)]
		public bool DorovnavatDnesek
		{
			get
			{
				return this.dorovnavatDnesek;
			}
			set
			{
				this.dorovnavatDnesek = value;

			}
		}

		/// <summary>
		/// A pick from the None button arrives as DateTime.MinValue and ends up as an empty text
		/// through the Datum setter.
		/// </summary>
		private void DropDownDatePickedHandler(object Sender, EventArgs e)
		{
			DateTime Datum = DropDown.Value;
			if (dorovnavatDnesek)
			{
				if (Datum.Date == Enviroment.ServerInfo.Now.Date)
				{
					// Replaces midnight with the server's current time, so today's date keeps a
					// time part.
					Datum = Enviroment.ServerInfo.Now;
				}
			}
			DropDown.Visible = false;
			CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
			if (this.dateClickChanged != null)
			{
				this.dateClickChanged(this, e);
			}
			this.Datum = Datum;
		}

		/// <summary>
		/// Stretches the text box to the client width minus the arrow and 2 pixels, at a fixed
		/// height of 20.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			TextBox.Location = new Point(0, 0);
			TextBox.Size = new Size(
				this.ClientSize.Width -
				btnArrow.Width -
				2,
				20);
			if (Enviroment.VisualStyleClient == CYVETO.CYVETOFramework.Enviroment.VisualStyleEnum.XP)
			{
				btnArrow.Location = new Point(
					this.Width - btnArrow.Width,
					-1);
			}
			else
			{
				btnArrow.Location = new Point(
					this.Width - btnArrow.Width,
					0);
			}
			// Places the arrow one pixel past the text box's right edge, two pixels down.
			btnArrow.Location = new Point(
				TextBox.Width + TextBox.Left + 1,
				2);
		}

		/// <summary>
		/// Runs on every change of the inner text. When the control is hosted in a grid, the cell
		/// is marked dirty first.
		/// </summary>
		protected virtual void OnTextChanged(object Sender, EventArgs e)
		{
			if (this.EditingControlDataGridView != null)
			{
				EditingControlDataGridView.NotifyCurrentCellDirty(true);
			}
			DateTime Datum = DateTime.MinValue;
			// Messages are suppressed while the text box has focus, so a half-typed value does not
			// trigger the 1753 warning.
			if (jeDatumVPoradku(out Datum, !TextBox.Focused))
			{
				// Incomplete or unparsable text returns false and leaves Avalue unchanged.
				// DateChanged fires only for a real change and only once the window handle exists.
				if (Datum != Avalue)
				{
					this.Avalue = Datum;
					if ((this.IsHandleCreated && (this.dateChanged != null)))
					{
						this.dateChanged(this, (EventArgs)null);
					}
				}
			}		
		}

		/// <summary>
		/// Returns true with v = DateTime.MinValue for empty text. Text that still contains the
		/// mask placeholder, or that DateTime.Parse rejects, returns false. Dates before 1.1.1753
		/// are also rejected, and when vyhodHlasku is true the user is warned once.
		/// </summary>
		private bool jeDatumVPoradku(out DateTime v, bool vyhodHlasku)
		{
			v = DateTime.MinValue;
			bool bNoError = true;
			if (TextBox.Text.Length > 0 && TextBox.Text != null)
			{
				try
				{
					if (TextBox.TextSMaskou.IndexOf(TextBox.ZnakProMasku) == -1)
					{
						v = DateTime.Parse(TextBox.TextSMaskou, DateFormat);
					}
					else
					{
						bNoError = false;
					}

					if (bNoError && v < new DateTime(1753, 1, 1))
					{
						bNoError = false;
						if (!uzSemVaroval1753)
						{
							// The access-denied sentinel date is rejected without a message.
							if (v != DBDateTime.AccessDeny.Date)
							{
								if (vyhodHlasku)
								{
									AvMessageBox.Show(TextBox.Focused.ToString() + "   Není možné zadat datum nižší než 1.1.1753. Takovou hodnotu nelze uložit.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
								}
							}
						}
						if (vyhodHlasku)
						{
							uzSemVaroval1753 = true;
						}
					}
				}
				catch
				{
					bNoError = false;
				}
			}
			return bNoError;
		}

		/// <summary>
		/// On Delete with an empty text, the caret moves back to the start.
		/// </summary>
		private void TextBox_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Delete && TextBox.Text == "" )
			{
				TextBox.SelectionStart = 0;
			}
		}

		/// <summary>
		/// Strips the mask placeholder character and converts the rest. For example, "0_" gives 0,
		/// while "__" leaves an empty string that Convert.ToInt32 rejects, so the result is -1.
		/// </summary>
		private int numeric(string text)
		{
			int value = -1;
			try
			{
				text = text.Replace(TextBox.ZnakProMasku.ToString(),"");
				value = Convert.ToInt32(text);
			}
			catch 
			{
			}
			return value;
		}

		#region ISecurityWinControl
		/// <summary>
		/// When null, RefreshSecurityStatus does nothing, and the control keeps whatever Pristup
		/// was set directly.
		/// </summary>
		[
		System.ComponentModel.DefaultValue(null)
		]
		public string GuidProPravo
		{
			get
			{
				return guidProPravo;
			}
			set
			{
				guidProPravo = value;
			}
		}

		[
		System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false)
		]
		public CYVETO.CYVETOFramework.Security.ConditionList CondList
		{
			get
			{
				return condList;
			}
			set
			{
				condList = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CYVETO.CYVETOFramework.Security.Pristupnosti Pristup
		{
			get
			{
				return pristup;
			}
			// Each assignment re-evaluates the enabled state through refreshniZobrazeni.
			set
			{
				pristup = value;
				refreshniZobrazeni();
			}
		}

		/// <summary>
		/// znovu vykresli tento control podle aktualniho zabezpeceni
		/// </summary>
		private void refreshniZobrazeni()
		{
			if (this.enabled && pristup.Equals(CYVETO.CYVETOFramework.Security.Pristupnosti.Write))
			{
				base.Enabled = true;
			}
			else
			{
				base.Enabled = false;
			}
		}

		/// <summary>
		/// Tries Write, then Read, then Deny, and the refresh flag makes the first granted level
		/// win. If none is granted, Pristup stays as it was. Finally the text is rebuilt from
		/// Avalue through the Datum setter.
		/// </summary>
		public void RefreshSecurityStatus()
		{
			if (this.GuidProPravo != null)
			{
				bool refresh = true;
				// Without applicable conditions the rights are checked by GUID alone; otherwise
				// the condition-aware overloads are used.
				if (!Utils.Utils.PravaSPodminkama(this.CondList))
				{
					if (refresh && Session.Current.Rights.IsAccessWrite(this.GuidProPravo))
					{
						this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Write;
						refresh = false;
					}
					if (refresh && Session.Current.Rights.IsAccessRead(this.GuidProPravo))
					{
						this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Read;
						refresh = false;
					}
					if (refresh && Session.Current.Rights.IsAccessDeny(this.GuidProPravo))
					{
						this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Deny;
						refresh = false;
					}
				}
				else
				{
					if (refresh && Session.Current.Rights.IsAccessWrite(this.GuidProPravo, this.CondList))
					{
						this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Write;
						refresh = false;
					}
					if (refresh && Session.Current.Rights.IsAccessRead(this.GuidProPravo, this.CondList))
					{
						this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Read;
						refresh = false;
					}
					if (refresh && Session.Current.Rights.IsAccessDeny(this.GuidProPravo, this.CondList))
					{
						this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Deny;
						refresh = false;
					}
				}
				Datum = Avalue;
			}
		}
		#endregion

		/// <summary>
		/// Hides Control.Enabled with new, so code that sets Enabled through a Control reference
		/// bypasses this setter and its syncing. refreshniZobrazeni runs last and may disable the
		/// base again if access is not Write.
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
				this.TabStop = value;
				enabled = value;
				this.EnabledChangedFun(this, new System.EventArgs());
				this.refreshniZobrazeni();
			}
		}

		/// <summary>
		/// Read as the date's string form, or an empty string when no date is set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override string Text
		{
			get
			{
				if (this.Datum.IsNull)
				{
					return "";
				}
				else
				{
					return this.Datum.ToString();
				}
			}
		}

		#region IDataGridViewEditingControl Interface

		/// <summary>
		/// Takes only the font from the grid's cell style.
		/// </summary>
		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			this.Font = dataGridViewCellStyle.Font;
		}
		/// <summary>
		/// Holds the hosting grid; OnTextChanged uses it to call NotifyCurrentCellDirty.
		/// </summary>
		DataGridView p_EditingControlPanel = null;
		private bool p_EditingControlChanged;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataGridView EditingControlDataGridView
		{
			get
			{
				return p_EditingControlPanel;
			}
			set
			{
				p_EditingControlPanel = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object EditingControlFormattedValue
		{
			// Reading has a side effect: if converting the current date throws, the control is set
			// to today and today's short date is returned.
			get
			{
				string sReturnValue;
				try
				{
					DBDateTime dd = this.Datum;
					DateTime ds = dd.ToDateTime();
					sReturnValue = ds.ToShortDateString();
				}
				catch
				{
					this.Datum = DateTime.Today;
					sReturnValue = this.Datum.ToDateTime().ToShortDateString();
				}
				return sReturnValue;
			}
			set
			{
				// A null or unparsable value, including one that fails under the current culture,
				// falls back to today.
				try
				{
					this.Datum = DateTime.Parse(value.ToString());
				}
				catch
				{
					this.Datum = DateTime.Today;
				}
			}
		}
		int p_EdiditingControlRowIndex = -1;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int EditingControlRowIndex
		{
			get
			{
				return p_EdiditingControlRowIndex;
			}
			set
			{
				p_EdiditingControlRowIndex = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool EditingControlValueChanged
		{
			get
			{
				return true;	//vzdy true aby nam zprava na vedouci sloupec posilala informaci o zmene na editacnim controlu
			}
			set
			{

			}
		}

		/// <summary>
		/// Returns false for every key, so the grid handles all of them itself.
		/// </summary>
		public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			return false;
		}

		public Cursor EditingPanelCursor
		{
			get
			{
				return Cursors.Arrow;
			}
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return this.EditingControlFormattedValue;
		}

		/// <summary>
		/// Loads the grid's current cell into Datum; a null or unparsable cell value clears the
		/// date. selectAll is not used.
		/// </summary>
		public void PrepareEditingControlForEdit(bool selectAll)
		{
			if (this.EditingControlDataGridView != null)
			{
				if (this.EditingControlDataGridView.CurrentCell != null)
				{
					try
					{
						this.Datum = DateTime.Parse(this.EditingControlDataGridView.CurrentCell.Value.ToString());
					}
					catch
					{
						this.Datum = (DBDateTime)(string)null;
					}
				}
			}
		}

		public bool RepositionEditingControlOnValueChange
		{
			get
			{
				return false;
			}
		}
		#endregion

		/// <summary>
		/// A borderless popup form with a month/year header, a six-by-seven grid of days, and
		/// buttons for today and for clearing. It reports to the owning control through its
		/// DatePicked and Deactivated events.
		/// </summary>
		public class Calendar : System.Windows.Forms.Form
		{
			public void OdstranSiObjekty()
			{
				MonthYear.Changed -= new EventHandler(MonthYearChangedHandler);
				Today.Click -= new EventHandler(TodayClickHandler);
				None.Click -= new EventHandler(NoneClickHandler);
				MonthYear.OdstranSiObjekty();
			}

			public event EventHandler DatePicked;
			public event EventHandler Deactivated;
			
			/// <summary>
			/// The chosen day. MonthYear.Value holds the first day of the displayed month, which
			/// may differ.
			/// </summary>
			DateTime value = DateTime.MinValue;
		
			MonthYearPicker MonthYear = new MonthYearPicker();
			Button Today = new Button();
			Button None = new Button();
		
			public Calendar()
			{
				this.ShowInTaskbar = false;
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			
				this.ClientSize = new Size(150, 162);
				this.Font = new Font("Tahoma", 8.25f);
			
				MonthYear.Location = new Point(3, 3);
				MonthYear.TabStop = false;
				MonthYear.Changed += new EventHandler(MonthYearChangedHandler);
				this.Controls.Add(MonthYear);
			
				Today.Location = new Point(18, 132);
				Today.Size = new Size(47, 20);
				Today.Text = "Dnes";
				Today.Click += new EventHandler(TodayClickHandler);
				this.Controls.Add(Today);
			
				None.Location = new Point(81, 132);
				None.Size = new Size(47, 20);
				None.Text = "Smaž";
				None.Click += new EventHandler(NoneClickHandler);
				this.Controls.Add(None);
			
				// Assigned after MonthYear is added so that the initial month gets displayed.
				Value = DateTime.Today;
			}

			public DateTime Value
			{
				get
				{
					return value;
				}
				// The displayed month changes only when the new date is not among the 42 visible
				// cells. Despite its name, bChosenFound is true when no cell matches. Picking a
				// neighbouring month's day shown in the grid therefore keeps the current month on
				// screen.
				set
				{
					if (value >= new DateTime(1, 1, 1) &&
						value <= new DateTime(9999, 12, 31))
					{
						this.value = value;
						bool bChosenFound = true;
						foreach (Entry Item in Locate())
						{
							if (Item.Value == value)
							{
								bChosenFound = false;
							}
						}
						if (bChosenFound)
						{
							MonthYear.Value = new DateTime(value.Year, value.Month, 1);
						}
						this.Invalidate();
						this.Update();
					}
				}
			}

			public override Font Font
			{
				get
				{
					return base.Font;
				}
				set
				{
					MonthYear.Font = value;
					None.Font = value;
					Today.Font = value;
					base.Font = value;
				}
			}

			/// <summary>
			/// Maps the current pointer position, not the event's coordinates, to a day cell and
			/// selects it; returns whether a cell was hit.
			/// </summary>
			bool Hit()
			{            
				Point Point = this.PointToClient(System.Windows.Forms.Control.MousePosition);
				foreach (Entry Item in Locate())
				{
					if (Item.Rectangle.Contains(Point))
					{
						Value = Item.Value;
						this.Invalidate();
						this.Update();
						return true;
					}
				}

				return false;
			}

			/// <summary>
			/// Steps back from the 1st of the displayed month to the culture's first weekday, then
			/// lays out 42 cells of 17×15 pixels from (14, 37). Active flips at each 1st of a
			/// month, so only the displayed month's days are Active. For example, for March 2024
			/// with Monday first, 26-29 February are inactive, 1-31 March are active and 1-7 April
			/// are inactive.
			/// </summary>
			private Entry[] Locate()
			{
				DateTimeFormatInfo Info = DateTimeFormatInfo.CurrentInfo;
				DateTime Value = MonthYear.Value;
				DateTime Day = new DateTime(Value.Year, Value.Month, 1);
			
				// Stops at DateTime.MinValue, where AddDays(-1) would throw, and returns no cells.
				while ((int)Day.DayOfWeek != (int)Info.FirstDayOfWeek)
					if (Day == DateTime.MinValue)
						return new Entry[0];
					else
						Day = Day.AddDays(-1);

				bool Odd = false;
				Entry[] Entries = new Entry[42];
				Rectangle Rectangle = new Rectangle(14, 37, 17, 15);
			
				for (int Row = 0; Row < 6; Row++)
				{
					Rectangle.X = 14;
				
					for (int Column = 0; Column < 7; Column++)
					{
						if (Day.Day == 1) Odd = !Odd;
					
						Entry Entry = new Entry();

						Entry.Value = Day;
						Entry.Active = Odd;
						Entry.Rectangle = Rectangle;
						Rectangle.X += 17;
						Day = Day.AddDays(1);
						Entries[Row * 7 + Column] = Entry;
					}                
				
					Rectangle.Y += 15;
				}
			
				return Entries;
			}

			/// <summary>
			/// DatePicked is raised without a null check, so a subscriber is required; the owning
			/// control attaches one in initPrvku.
			/// </summary>
			private void TodayClickHandler(object Sender, EventArgs e)
			{
				Value = DateTime.Today;
				DatePicked(this, null);
			}

			private void NoneClickHandler(object Sender, EventArgs e)
			{
				// MinValue signals "no date" to DropDownDatePickedHandler.
				Value = DateTime.MinValue;
				DatePicked(this, null);
			}

			private void MonthYearChangedHandler(object Sender, EventArgs e)
			{
				this.Invalidate();
				this.Update();
			}
		
			private class Entry
			{
				public DateTime Value;
				public Rectangle Rectangle;
				public bool Active;
			}

			/// <summary>
			/// While MonthList is visible, deactivation is not reported, so the calendar stays
			/// open.
			/// </summary>
			protected override void OnDeactivate(EventArgs e)
			{
				if (!MonthYear.MonthList.Visible)
                  	Deactivated(this, null);

			}
			protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
			{
				Hit();
				base.OnMouseDown(e);
			}

			/// <summary>
			/// Pressing, dragging and releasing track the pointer; a release over a day confirms it
			/// with DatePicked.
			/// </summary>
			protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
			{
				if (Hit())
					DatePicked(this, null);
				base.OnMouseUp(e);
			}

			protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
			{
				if (System.Windows.Forms.Control.MouseButtons == System.Windows.Forms.MouseButtons.Left)
					Hit();
				base.OnMouseMove(e);
			}

			/// <summary>
			/// Draws into a Canvas buffer: a bevelled frame, separator lines at y 35 and 127,
			/// weekday headings and then the day cells.
			/// </summary>
			protected override void OnPaint(PaintEventArgs e)
			{
				Canvas canvas = new Canvas(e);
				if (canvas.Empty)
					return;
			
				Graphics graphics = canvas.Graphics;
				Rectangle rectangle = this.ClientRectangle;
			
				graphics.FillRectangle(new SolidBrush(SystemColors.Window), rectangle);
			
				graphics.DrawRectangle
					(new Pen(SystemColors.ControlDarkDark, 1.0f), rectangle);
			
				graphics.DrawRectangle
					(new Pen(SystemColors.ControlDark, 1.0f), 
					new Rectangle(rectangle.Left, 
					rectangle.Top, 
					rectangle.Width - 1, 
					rectangle.Height - 1));
			
				graphics.DrawRectangle
					(new Pen(SystemColors.ControlLightLight, 1.0f), 
					new Rectangle(rectangle.Left, 
					rectangle.Top, 
					rectangle.Width - 2, 
					rectangle.Height - 2));
			
				graphics.DrawRectangle
					(new Pen(SystemColors.Control, 1.0f), 
					new Rectangle(rectangle.Left + 1, 
					rectangle.Top + 1, 
					rectangle.Width - 3, 
					rectangle.Height - 3));
			
				graphics.DrawLine
					(new Pen(SystemColors.ControlDark, 1.0f), 
					new Point(rectangle.Left + 2,
					rectangle.Top + 2),
					new Point(rectangle.Right - 5,
					rectangle.Top + 2));
			
				graphics.DrawLine
					(new Pen(SystemColors.ControlDark, 1.0f), 
					new Point(rectangle.Left + 2,
					rectangle.Top + 2),
					new Point(rectangle.Left + 2,
					rectangle.Bottom - 5));
			
				graphics.DrawLine
					(new Pen(SystemColors.ControlDark, 1.0f), 14, 35, 132, 35);
			
				graphics.DrawLine
					(new Pen(SystemColors.ControlDark, 1.0f), 14, 127, 132, 127);

				StringFormat Format = new StringFormat();
				Format.Alignment = StringAlignment.Far;
				Format.LineAlignment = StringAlignment.Center;
			
				DateTimeFormatInfo Info = DateTimeFormatInfo.CurrentInfo;
				string[] DayNames = Info.AbbreviatedDayNames;
			
				Rectangle Rectangle;
			
				string Name;
				// Weekday indexes below the culture's first day get 7 added, so the sorted values
				// start at that day. For example, with Monday (1) first, Sunday's index 0 becomes
				// 7 and the headings run from Monday to Sunday.
				SortedDictionary<int, string> Mapping = new SortedDictionary<int, string>();
				int fdow = (int) Info.FirstDayOfWeek;
				for (int i = 0; i < DayNames.Length; i++) {
					int n = i;
					if (n < fdow) 
						n+=7;
					Mapping.Add(n, DayNames[i]);
				}
				int index = 0;
				foreach (string value in Mapping.Values) {
					// The first heading box starts further left and is wider; because the text is
					// right-aligned, its right edge stays close to the first day column.
					if (index == 0) 
						Rectangle = new Rectangle(8 + 17 * index, 20, 22, 15);
					else
						Rectangle = new Rectangle(14 + 17 * index, 20, 17, 15);
					Name = value.Substring(0, 2);
					graphics.DrawString
						(Name, this.Font, new SolidBrush(Color.Black), Rectangle, Format);
					index++;
				}
			
				foreach (Entry Entry in Locate())
				{
                    // Days outside the displayed month are drawn in ControlDark. The selected
                    // cell, matched by exact DateTime equality, gets a Control fill, and today is
                    // framed in dark red.
                    Color color = Entry.Active ? Color.Black : SystemColors.ControlDark;
				
					if (Entry.Value == Value)
					{
						graphics.FillRectangle(new SolidBrush(SystemColors.Control), Entry.Rectangle);
						color = SystemColors.ControlDark;
					}
					
					if (Entry.Value == DateTime.Today)
					{
						graphics.DrawRectangle
							(new Pen(Color.FromArgb(132, 0, 0), 1.0f), Entry.Rectangle);
					}
				
					graphics.DrawString
						(Entry.Value.Day.ToString(), this.Font, new SolidBrush(color), 
						Entry.Rectangle, Format);
				}
				canvas.Flush();
				base.OnPaint(e);
			}
			/// <summary>
			/// Left empty so the background is not erased before OnPaint, which fills the whole
			/// client area itself; this avoids flicker.
			/// </summary>
			protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
			{
			}
		}

		/// <summary>
		/// The calendar header shows the month and year with arrow triangles at both ends. Holding
		/// the left button on an arrow strip scrolls a month at a time, and the Timer repeats the
		/// scroll every 250 ms until release.
		/// </summary>
		public class MonthYearPicker : System.Windows.Forms.Control
		{
			public void OdstranSiObjekty()
			{
				MonthList.Picked -= new EventHandler(MonthListPickedHandler);
				// Timer is null afterwards, so this must be the control's last use.
				Timer.Stop();
				Timer.Dispose();
				Timer = null;
			}

			public event EventHandler Changed;
		
			private DateTime _value = DateTime.MinValue;
		
			System.Windows.Forms.Timer Timer = 
				new System.Windows.Forms.Timer();
			
			public ListPicker MonthList = new ListPicker();
		
			public MonthYearPicker()
			{
				this.Font = new Font("Tahoma", 8.25f);
				this.ClientSize = new Size(143, 18);
				Timer.Interval = 250;
				Timer.Tick += new EventHandler(OnTimer);
			}
		
			/// <summary>
			/// Selection is offset by 5, so item 5 keeps the month, item 3 goes two months back and
			/// -1 changes nothing.
			/// </summary>
			private void MonthListPickedHandler(object Sender, EventArgs e)
			{
				MonthList.Visible = false;
				if (MonthList.Selection != -1)
				{
					Value = 
						Value.AddMonths(MonthList.Selection - 5);
				}
			}

			public DateTime Value
			{
				get
				{
					return _value;
				}
				// Repaints at once. Changed is raised only after the handle exists and has no null
				// check; Calendar subscribes in its constructor.
				set
				{
					if (value >= DateTime.MinValue &&
						value <= new DateTime(9999, 12, 31))
					{
						_value = value;
						this.Invalidate();
						this.Update();
						if (this.IsHandleCreated)
						{
							Changed(this, null);
						}
					}
				}
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				if (Scroll())
				{
					Timer.Start();
				}
				base.OnMouseDown(e);
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				Timer.Stop();
				base.OnMouseUp(e);
			}

			/// <summary>
			/// Acts only while the left button is down. A press in the left 20-pixel strip goes to
			/// the previous month, and one in the right strip to the next. Exceptions from
			/// AddMonths at the ends of the date range are swallowed, so scrolling simply stops
			/// there. It returns true over either strip, which lets OnMouseDown start the repeat
			/// timer.
			/// </summary>
			public bool Scroll()
			{
				if (System.Windows.Forms.Control.MouseButtons != MouseButtons.Left)
					return false;

				Point p = PointToClient(System.Windows.Forms.Control.MousePosition);            
			
				Rectangle Left = new Rectangle(0, 0, 20, ClientSize.Height);
				if (Left.Contains(p))
				{
					try
					{
						this.Value = this.Value.AddMonths(-1);
					}
					catch {}
					return true;
				}
			
				Rectangle Rectangle = new Rectangle(ClientSize.Width - 20,
					0, 20, ClientSize.Height);
			
				if (Rectangle.Contains(p))
				{
					try
					{
						Value = Value.AddMonths(1); 
					}
					catch {}
					return true;
				}

				return false;
			}

			private void OnTimer(object Sender, EventArgs e)
			{
				Scroll();
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				Canvas canvas = new Canvas(e);
				if (canvas.Empty)
					return;
			
				Graphics graphics = canvas.Graphics;
				Rectangle rectangle = this.ClientRectangle;
			
				graphics.FillRectangle(new SolidBrush(SystemColors.Control),
					rectangle);
			
				graphics.DrawLine(
					new Pen(SystemColors.ControlLightLight, 1.0f),
					rectangle.Left,
					rectangle.Top,
					rectangle.Right - 1,
					rectangle.Top);
			
				graphics.DrawLine(
					new Pen(SystemColors.ControlLightLight, 1.0f),
					rectangle.Left,
					rectangle.Top,
					rectangle.Left,
					rectangle.Bottom - 1);
			
				graphics.DrawLine(
					new Pen(SystemColors.ControlDark, 1.0f),
					rectangle.Left,
					rectangle.Bottom - 1,
					rectangle.Right - 1,
					rectangle.Bottom - 1);
			
				graphics.DrawLine(
					new Pen(SystemColors.ControlDark, 1.0f),
					rectangle.Right - 1,
					rectangle.Top,
					rectangle.Right - 1,
					rectangle.Bottom - 1);
			
				StringFormat Format = new StringFormat();
				Format.Alignment = StringAlignment.Center;
				Format.LineAlignment = StringAlignment.Center;

				string Name;
				if (this.Value == DateTime.MinValue)
				{
					Name = "";
				}
				else
				{
					// Formats with the "Y" year-month pattern of DateFormat; a MinValue date shows
					// a blank heading.
					Name = Value.ToString("Y", AvTextBoxDatum.DateFormat);
				}

				graphics.DrawString
					(Name, this.Font, new SolidBrush(Color.Black), 
					rectangle.Left + rectangle.Width / 2,
					rectangle.Top + rectangle.Height / 2, Format);
			
				// Small filled triangles, 5 pixels either side of the vertical centre, pointing
				// left and right over the scroll strips.
				Point[] Points = new Point[] 
					{
						new Point(6, ClientSize.Height / 2),
						new Point(11, ClientSize.Height / 2 + 5),
						new Point(11, ClientSize.Height / 2 - 5)
					};
				
				graphics.FillPolygon(new SolidBrush(Color.Black), Points);

				Points = new Point[] 
					{
						new Point(ClientSize.Width - 6, ClientSize.Height / 2),
						new Point(ClientSize.Width - 11, ClientSize.Height / 2 + 5),
						new Point(ClientSize.Width - 11, ClientSize.Height / 2 - 5)
					};
			
				graphics.FillPolygon(new SolidBrush(Color.Black), Points);
			
				canvas.Flush();
			}

			protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
			{
				
			}
		}

		/// <summary>
		/// An owner-drawn push button. It repaints on every mouse event, and OnPaint reads the live
		/// button state to choose a pressed or raised look.
		/// </summary>
		public class Button : System.Windows.Forms.Control
		{
			protected override void OnMouseDown(System. Windows.Forms.MouseEventArgs e)
			{
				Invalidate();
				Update();
			}

			protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
			{
				Invalidate();
				Update();

				// Click is raised only for a left-button release inside the bounds, so dragging
				// off the button cancels it.
				if (e.Button == System.Windows.Forms.MouseButtons.Left)
					if (ClientRectangle.Contains(PointToClient(System.Windows.Forms.Control.MousePosition)))
						OnClick(null);
			}

			protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
			{
				Invalidate();
				Update();
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				Canvas canvas = new Canvas(e);
				if (canvas.Empty)
					return;
			
				Graphics graphics = canvas.Graphics;
				Rectangle rectangle = ClientRectangle;

				graphics.FillRectangle(new SolidBrush(SystemColors.Control),
					rectangle);

				Point Point = new Point(
					rectangle.Left + rectangle.Width / 2, 
					rectangle.Top + rectangle.Height / 2);
			
				if (System.Windows.Forms.Control.MouseButtons == System.Windows.Forms.MouseButtons.Left &&
					ClientRectangle.Contains(PointToClient(System.Windows.Forms.Control.MousePosition)))
				{
					graphics.DrawLine(new Pen(SystemColors.ControlDarkDark, 1.0f), 
						rectangle.Left, 
						rectangle.Top, 
						rectangle.Right - 2, 
						rectangle.Top);

					graphics.DrawLine(new Pen(SystemColors.ControlDarkDark, 1.0f), 
						rectangle.Left, 
						rectangle.Top,
						rectangle.Left,
						rectangle.Bottom - 1);

					graphics.DrawLine(new Pen(SystemColors.Control, 1.0f), 
						rectangle.Right - 2, 
						rectangle.Top + 1,
						rectangle.Right - 1,
						rectangle.Top);

					graphics.DrawLine(new Pen(Color.Black, 1.0f), 
						rectangle.Left + 1, 
						rectangle.Top + 1, 
						rectangle.Right - 3, 
						rectangle.Top + 1);

					graphics.DrawLine(new Pen(Color.Black, 1.0f), 
						rectangle.Left + 1, 
						rectangle.Top + 1,
						rectangle.Left + 1,
						rectangle.Bottom - 3);

					graphics.DrawLine(new Pen(SystemColors.ControlLightLight, 1.0f), 
						rectangle.Left, 
						rectangle.Bottom - 1, 
						rectangle.Right - 1,
						rectangle.Bottom - 1);

					graphics.DrawLine(new Pen(SystemColors.ControlLightLight, 1.0f), 
						rectangle.Right - 1, 
						rectangle.Bottom - 1,
						rectangle.Right - 1,
						rectangle.Top + 1);
				
					// In the pressed state the caption moves down and right by one pixel.
					Point += new Size(1, 1);
				}
				else
				{
					graphics.DrawLine(new Pen(SystemColors.Control, 1.0f), 
						rectangle.Left, 
						rectangle.Top, 
						rectangle.Right - 1, 
						rectangle.Top);

					graphics.DrawLine(new Pen(SystemColors.ControlLightLight, 1.0f), 
						rectangle.Left + 1, 
						rectangle.Top + 1, 
						rectangle.Right - 2, 
						rectangle.Top + 1);
				
					graphics.DrawLine(new Pen(SystemColors.Control, 1.0f), 
						rectangle.Right - 3, 
						rectangle.Top + 2,
						rectangle.Right - 2,
						rectangle.Top + 1);

					graphics.DrawLine(new Pen(SystemColors.Control, 1.0f), 
						rectangle.Left, 
						rectangle.Top,
						rectangle.Left,
						rectangle.Bottom - 1);

					graphics.DrawLine(new Pen(SystemColors.ControlLightLight, 1.0f), 
						rectangle.Left + 1, 
						rectangle.Top + 1,
						rectangle.Left + 1,
						rectangle.Bottom - 2);

					graphics.DrawLine(new Pen(Color.Black, 1.0f), 
						rectangle.Left, 
						rectangle.Bottom - 1, 
						rectangle.Right - 1,
						rectangle.Bottom - 1);

					graphics.DrawLine(new Pen(SystemColors.ControlDark, 1.0f), 
						rectangle.Left + 1, 
						rectangle.Bottom - 2, 
						rectangle.Right - 1,
						rectangle.Bottom - 2);

					graphics.DrawLine(new Pen(Color.Black, 1.0f), 
						rectangle.Right - 1, 
						rectangle.Bottom - 1,
						rectangle.Right - 1,
						rectangle.Top + 1);

					graphics.DrawLine(new Pen(SystemColors.ControlDark, 1.0f), 
						rectangle.Right - 2, 
						rectangle.Bottom - 2,
						rectangle.Right - 2,
						rectangle.Top + 2);
				}
			
				StringFormat Format = new StringFormat();
				Format.Alignment = StringAlignment.Center;
				Format.LineAlignment = StringAlignment.Center;
			
				graphics.DrawString
					(Text, Font, new SolidBrush(Color.Black), Point, Format);
				canvas.Flush();
			}
			protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
			{
			}
		}

		/// <summary>
		/// A borderless form listing strings, sized to fit and centred on Center. Selection follows
		/// the pointer row while the left button is held, and Picked is raised on release.
		/// </summary>
		public class ListPicker : System.Windows.Forms.Form
		{
			public event EventHandler Picked;
			/// <summary>
			/// Stays at -1 when the pointer is outside every row; MonthYearPicker ignores that
			/// value.
			/// </summary>
			public int Selection = -1;
		
			ArrayList list = new ArrayList();
			Point center = new Point(0, 0);

			public ListPicker()
			{
				this.ShowInTaskbar = false;
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				this.Font = new Font("Tahoma", 8.25f);
				Locate();
			}

			public Point Center
			{
				get
				{
					return center;
				}
				set
				{
					center = value;
					Locate();
				}
			}

			public void Add(object o)
			{
				list.Add(o);
				Locate();
			}
		
			public void Clear()
			{
				list.Clear();
				Locate();
			}

			/// <summary>
			/// Runs after every Add, Clear or change to Center. Items must be strings. Width is the
			/// widest item times 1.5, and height is one row per item plus borders. For example, a
			/// 60×13 widest item and 12 items give 90×182. A Win32Exception from CreateGraphics is
			/// swallowed.
			/// </summary>
			void Locate()
			{
			
				try
				{
					this.Invalidate();
					
					Graphics graphics = this.CreateGraphics();
					
					Size size = new Size(0, 0);

					foreach (string name in list)
					{
						SizeF Size = graphics.MeasureString(name, this.Font);
						Size Size2 = new Size((int)Size.Width, (int)Size.Height);
						if (size.Width < Size2.Width)
							size.Width = Size2.Width;
						
						if (size.Height < Size2.Height)
							size.Height = Size2.Height;
					}

					size.Width = (int)(size.Width * 1.5);
					size.Height = (size.Height + 2) * list.Count + 2;

					this.ClientSize = size;

					this.DesktopLocation = new Point
						(Center.X - size.Width / 2, Center.Y - size.Height / 2);
					
					this.Invalidate();
					this.Update();
				}
				catch (System.ComponentModel.Win32Exception)
				{
				}
			}

			/// <summary>
			/// Rows start at y 1 with height (H − 2) / n. This matches the geometry OnPaint uses,
			/// so the highlighted row is the one the pointer is over.
			/// </summary>
			void Hit()
			{
				if (System.Windows.Forms.Control.MouseButtons == System.Windows.Forms.MouseButtons.Left)
				{
				Rectangle Rectangle = new Rectangle(0, 1, ClientSize.Width, 
					(ClientSize.Height - 2) / list.Count);
			
				Selection = -1;

				for (int i = 0; i < list.Count; i++)
				{
					if (Rectangle.Contains(this.PointToClient(System.Windows.Forms.Control.MousePosition)))
                      Selection = i;
	
					Rectangle.Y += ClientSize.Height / list.Count;
				}
			
				this.Invalidate();
				this.Update();
			}
			}

			protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
			{
				Hit();
			}
		
			/// <summary>
			/// Raised on every release, even when Selection is -1.
			/// </summary>
			protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
			{
				if (Picked != null)
					Picked(this, null);
			}
		
			protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
			{
				Hit();
			}
		
			protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
			{
				
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				Canvas canvas = new Canvas(e);
				if (canvas.Empty)
					return;
			
				Graphics graphics = canvas.Graphics;
				Rectangle rectangle = this.ClientRectangle;
				rectangle.Width -= 1;
				rectangle.Height -= 1;
			
				graphics.FillRectangle(new SolidBrush(SystemColors.Window),
					rectangle);

				graphics.DrawRectangle(new Pen(SystemColors.WindowFrame, 1.0f),
					rectangle);

				StringFormat Format = new StringFormat();
				Format.Alignment = StringAlignment.Center;
				Format.LineAlignment = StringAlignment.Center;

				Rectangle Rectangle = new Rectangle(0, 1, ClientSize.Width,
					(ClientSize.Height - 2) / list.Count);

				for (int i = 0; i < list.Count; i++)
				{
					string Name = (string)list[i];
					Color Color = Color.Black;

					// The selected row is filled black and its text turned white.
					if (i == Selection)
					{
						graphics.FillRectangle(
							new SolidBrush(Color), Rectangle);
						Color = Color.White;
					}

					graphics.DrawString
						(Name, this.Font, new SolidBrush(Color), Rectangle, Format);

					Rectangle.Y += ClientSize.Height / list.Count;
				}
				canvas.Flush();
			}



		
		}

		/// <summary>
		/// Provides double buffering for the nested controls. Drawing goes to a bitmap the size of
		/// the clip rectangle, and Flush copies it onto the real Graphics at the clip origin.
		/// Callers must return early when Empty is set and must call Flush at the end of painting.
		/// </summary>
		public class Canvas
		{
			public Graphics Graphics;

			public bool Empty;

			private Graphics Target;
			private Bitmap Bitmap;
			private Rectangle ClipRectangle = new Rectangle(0, 0, 0, 0);
			/// <summary>
			/// A static switch shared by every Canvas. When false, drawing goes straight to the
			/// target and Flush does nothing.
			/// </summary>
			public static bool Enable = true;

			public Canvas(System.Windows.Forms.PaintEventArgs e)
			{
				Graphics = e.Graphics;
				ClipRectangle = e.ClipRectangle;
				Target = Graphics;

				if (!Enable)
					return;

				if (ClipRectangle.Width == 0 || ClipRectangle.Height == 0)
				{
					Empty = true;
					return;
				}

				// Translating by the clip origin lets callers keep drawing in client coordinates
				// while the bitmap covers only the clipped area.
				Bitmap = new Bitmap(ClipRectangle.Width, ClipRectangle.Height, Target);
				Graphics = Graphics.FromImage(Bitmap);
				Graphics.TranslateTransform(-ClipRectangle.X, -ClipRectangle.Y);
				Graphics.SetClip(ClipRectangle);
			}
		
		
			public void Flush()
			{
				// Nothing is copied when buffering is off or the clip area was empty.
				if (!Enable || Empty || Target == null || Bitmap == null)
					return;
			
				// The bitmap's Graphics is disposed before the image is drawn to the target, and
				// the bitmap after it, so a Canvas can be flushed only once.
				Graphics.Dispose();
			
				Target.DrawImageUnscaled(Bitmap,
					ClipRectangle.X, ClipRectangle.Y);
			
				Bitmap.Dispose();
			}
		}

	}

}
