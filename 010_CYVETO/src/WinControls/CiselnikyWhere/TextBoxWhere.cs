/*
 * Turns a chosen operator and one or two typed values into a condition on one column, and loads
 * such a condition back. VratVyrazWhere takes the SQL operator from the item text and converts
 * values through the virtual HodnotaProSql. RozeberVyraz splits the condition, selects the item
 * and fills the boxes through TextZHodnoty, so subclasses must keep these two conversions inverse
 * to each other. Operator and text changes raise AfterValueChange.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Prvek filtru nad textovým sloupcem: operátor a hodnota (u "mezi" dvě hodnoty). Vrací podmínku ve
	/// tvaru "UID operátor hodnota" a umí ji zase rozebrat (RozeberVyraz). Potomci mění masku a převod
	/// hodnoty do SQL (čísla, datumy).
	/// </summary>
	public class TextBoxWhere : AvUserControl, IWhereAbleControl, IUID, ICheckable, ICloneable
	{
		#region Atributy

		protected AvComboBox cmbOperatory;
		protected AvTextBoxMask txtOd;
		protected AvTextBoxMask txtDo;
		private string uid;
		private int topProSimple = -1;
		private int tabIndexProSimple;
		private int topProDetail;
		private int tabIndexProDetail;
		private bool povinne;

		#endregion

		public event EventHandler AfterValueChange;

		public TextBoxWhere()
		{
			cmbOperatory = new AvComboBox();
			txtOd = new AvTextBoxMask();
			txtDo = new AvTextBoxMask();
			SuspendLayout();
			cmbOperatory.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbOperatory.DropDownWidth = 160;
			cmbOperatory.Location = new Point(0, 0);
			cmbOperatory.Name = "cmbOperatory";
			cmbOperatory.Size = new Size(80, 21);
			cmbOperatory.TabIndex = 0;
			// Operatory is virtual and is read here inside the base constructor, so a subclass
			// override already supplies its list. Overrides must therefore return constant arrays
			// that need no subclass field.
			cmbOperatory.Items.AddRange(Operatory);
			// Set before the handler below is attached, so construction raises no
			// AfterValueChange.
			cmbOperatory.SelectedIndex = 0;
			cmbOperatory.SelectedIndexChanged += delegate { nastavEditory(); zmenaHodnoty(); };
			txtOd.Location = new Point(88, 0);
			txtOd.Name = "txtOd";
			txtOd.Size = new Size(228, 20);
			txtOd.TabIndex = 1;
			txtOd.TextChanged += delegate { zmenaHodnoty(); };
			// txtDo covers the right end of txtOd and stays hidden until between is chosen.
			// nastavEditory then shrinks txtOd to 206 - 88 - 4 = 114 pixels so the two sit side by
			// side.
			txtDo.Location = new Point(206, 0);
			txtDo.Name = "txtDo";
			txtDo.Size = new Size(110, 20);
			txtDo.TabIndex = 2;
			txtDo.Visible = false;
			txtDo.TextChanged += delegate { zmenaHodnoty(); };
			Controls.Add(txtDo);
			Controls.Add(txtOd);
			Controls.Add(cmbOperatory);
			Name = "TextBoxWhere";
			Size = new Size(316, 21);
			ResumeLayout(false);
		}

		#region Operatory a hodnoty

		/// <summary>
		/// Nabízené operátory; SQL operátor je v závorce na konci.
		/// </summary>
		protected virtual string[] Operatory
		{
			get { return new string[] { "je rovno (=)", "různé (<>)", "obsahuje (like)", "je prázdný (is null)", "není prázdný (is not null)" }; }
		}

		/// <summary>
		/// SQL operátor vybrané položky (text v poslední závorce).
		/// </summary>
		protected string VybranyOperator
		{
			get
			{
				string polozka = Convert.ToString(cmbOperatory.SelectedItem);
				int od = polozka.LastIndexOf('(');
				int @do = polozka.LastIndexOf(')');
				// "různé (<>)" gives "<>" and "není prázdný (is not null)" gives "is not null". An
				// item without brackets, or no selection (empty text), falls back to "=".
				return od >= 0 && @do > od ? polozka.Substring(od + 1, @do - od - 1) : "=";
			}
		}

		/// <summary>
		/// Nastaví masku obou hodnot.
		/// </summary>
		public void NastavMasku(string maska)
		{
			txtOd.Mask = maska;
			txtDo.Mask = maska;
		}

		/// <summary>
		/// Hodnota v SQL (text v apostrofech); null, když hodnota není platná.
		/// </summary>
		protected virtual string HodnotaProSql(string text)
		{
			// Apostrophes are doubled so the text stays one quoted literal: a'b becomes 'a''b'.
			return "'" + text.Replace("'", "''") + "'";
		}

		/// <summary>
		/// Text pole z hodnoty rozebraného výrazu.
		/// </summary>
		protected virtual string TextZHodnoty(string hodnota)
		{
			return hodnota.Trim().Trim('\'').Replace("''", "'");
		}

		private void nastavEditory()
		{
			string op = VybranyOperator;
			bool bezHodnoty = op == "is null" || op == "is not null";
			bool mezi = op == "between";
			txtOd.Enabled = !bezHodnoty;
			if (bezHodnoty)
			{
				txtOd.Text = "";
			}
			txtOd.Width = mezi ? txtDo.Left - txtOd.Left - 4 : Width - txtOd.Left;
			txtDo.Visible = mezi;
			// A required control demands txtOd only when the operator takes a value, and txtDo
			// only for between.
			txtOd.Povinne = povinne && !bezHodnoty;
			txtDo.Povinne = povinne && mezi;
		}

		private void zmenaHodnoty()
		{
			if (AfterValueChange != null)
			{
				AfterValueChange(this, EventArgs.Empty);
			}
		}

		#endregion

		#region IWhereAbleControl

		[DefaultValue(null)]
		public string UID
		{
			get { return uid; }
			set { uid = value; }
		}

		public string VratVyrazWhere(bool cesky)
		{
			if (UID == null)
			{
				return null;
			}
			string op = VybranyOperator;
			switch (op)
			{
				case "is null":
				case "is not null":
					return UID + " " + op;
				case "like":
					// like bypasses HodnotaProSql: the text is wrapped in % for a substring match
					// and only its apostrophes are doubled. Empty text gives no condition.
					if (txtOd.Text.Trim().Length == 0) return null;
					return UID + " like '%" + txtOd.Text.Replace("'", "''") + "%'";
				case "between":
					// Both ends must be present and convertible; one missing or invalid end drops
					// the whole condition. For an integer column CENA with 10 and 20 the result is
					// CENA >= 10 AND CENA <= 20.
					string od = txtOd.Text.Trim().Length == 0 ? null : HodnotaProSql(txtOd.Text);
					string @do = txtDo.Text.Trim().Length == 0 ? null : HodnotaProSql(txtDo.Text);
					if (od == null || @do == null) return null;
					// filtr gridu (DataView.RowFilter) "between" nezná; FilterSluzby čte rozsah jako ">= ... AND ... <="
					return UID + " >= " + od + " AND " + UID + " <= " + @do;
				default:
					string hodnota = txtOd.Text.Trim().Length == 0 ? null : HodnotaProSql(txtOd.Text);
					if (hodnota == null) return null;
					return UID + " " + op + " " + hodnota;
			}
		}

		/// <summary>
		/// Rozebere podmínku "UID operátor hodnota" vrácenou VratVyrazWhere.
		/// </summary>
		public void RozeberVyraz(string vyraz)
		{
			// Searching from index 1 finds the first space after the column name, so the text
			// before it is the UID and the rest starts with the operator.
			int bIN1 = vyraz.IndexOf(" ", 1);
			if (bIN1 < 0) return;
			string zbytek = vyraz.Substring(bIN1 + 1).Trim();
			string op;
			string hodnota = "";
			string mensi = zbytek.ToLower();
			if (mensi.StartsWith("is not null")) op = "is not null";
			else if (mensi.StartsWith("is null")) op = "is null";
			else
			{
				int mezera = zbytek.IndexOf(" ");
				op = mezera < 0 ? zbytek : zbytek.Substring(0, mezera).ToLower();
				hodnota = mezera < 0 ? "" : zbytek.Substring(mezera + 1);
			}
			// A range written by VratVyrazWhere reads back as ">=" with the value "10 AND CENA <=
			// 20". Finding " AND CENA <= " in it turns the operator into between and the value
			// into "10 and 20".
			string rozsah = " AND " + vyraz.Substring(0, bIN1).Trim() + " <= ";
			if (op == ">=" && hodnota.Contains(rozsah))
			{
				op = "between";
				hodnota = hodnota.Replace(rozsah, " and ");
			}
			// The item is selected before the boxes are filled, so any nastavEditory run it causes
			// cannot clear the loaded value. If no item matches, the previous operator stays.
			for (int i = 0; i < cmbOperatory.Items.Count; i++)
			{
				if (cmbOperatory.Items[i].ToString().EndsWith("(" + op + ")"))
				{
					cmbOperatory.SelectedIndex = i;
					break;
				}
			}
			switch (op)
			{
				case "like":
					// For the base class, '%abc%' loses its apostrophes in TextZHodnoty and then
					// its percent signs, leaving abc.
					txtOd.Text = TextZHodnoty(hodnota).Trim('%');
					break;
				case "between":
					// " and " is five characters long, so and + 5 is where the upper value starts:
					// "10 and 20" splits into 10 and 20.
					int and = hodnota.ToLower().IndexOf(" and ");
					if (and >= 0)
					{
						txtOd.Text = TextZHodnoty(hodnota.Substring(0, and));
						txtDo.Text = TextZHodnoty(hodnota.Substring(and + 5));
					}
					break;
				case "is null":
				case "is not null":
					break;
				default:
					txtOd.Text = TextZHodnoty(hodnota);
					break;
			}
		}

		public void Smaz()
		{
			cmbOperatory.SelectedIndex = 0;
			txtOd.Text = "";
			txtDo.Text = "";
		}

		public int TopProSimple
		{
			get { return topProSimple; }
			set { topProSimple = value; }
		}

		public int TabIndexProSimple
		{
			get { return tabIndexProSimple; }
			set { tabIndexProSimple = value; }
		}

		public int TopProDetail
		{
			get { return topProDetail; }
			set { topProDetail = value; }
		}

		public int TabIndexProDetail
		{
			get { return tabIndexProDetail; }
			set { tabIndexProDetail = value; }
		}

		#endregion

		#region ICheckable

		[DefaultValue(false)]
		public bool Povinne
		{
			get { return povinne; }
			set
			{
				povinne = value;
				nastavEditory();
			}
		}

		public bool IsValid()
		{
			// Valid exactly when a condition can be built: a UID is set, and the operator either
			// needs no value or has convertible ones.
			return VratVyrazWhere(false) != null;
		}

		public bool NastavSiNahodnouHodnotu()
		{
			return txtOd.NastavSiNahodnouHodnotu();
		}

		#endregion

		public object Clone()
		{
			// The runtime type's parameterless constructor supplies the subclass's operators and
			// mask. Only UID is copied, so operator, values, Povinne and the layout fields start
			// fresh.
			TextBoxWhere kopie = (TextBoxWhere)Activator.CreateInstance(GetType());
			kopie.UID = uid;
			return kopie;
		}
	}
}
