using System;
using System.Collections.Generic;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Filter
{
	/// <summary>
	/// Vyber operatoru podminky filtru. Polozky nesou SQL operator v zavorce na konci, napr.
	/// "je rovno (=)" nebo "je prázdný (is null)".
	/// </summary>
	public class cmdWhereOperators : AvComboBox
	{
		#region Promenne
		private bool nenastavovatNahodnouHodnotu;
		private AvPictureBox pictureBoxProNevyplneny;
		private bool zobrazitJednuMoznostLabelem;
		#endregion

		public cmdWhereOperators()
		{
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		}

		#region Vlastnosti
		/// <summary>
		/// Nabizene operatory (text s SQL operatorem v zavorce); vybere se prvni.
		/// </summary>
		public string[] Operators
		{
			set
			{
				Items.Clear();
				if (value != null)
					Items.AddRange(value);
				if (Items.Count > 0)
					SelectedIndex = 0;
				nastavJednuMoznost();
			}
		}

		/// <summary>
		/// Testovaci rezim nema do prvku dosazovat nahodnou hodnotu.
		/// </summary>
		public bool NenastavovatNahodnouHodnotu
		{
			get { return nenastavovatNahodnouHodnotu; }
			set { nenastavovatNahodnouHodnotu = value; }
		}

		/// <summary>
		/// Obrazek, kterym se oznacuje nevyplneny povinny prvek.
		/// </summary>
		public AvPictureBox PictureBoxProNevyplneny
		{
			get { return pictureBoxProNevyplneny; }
			set { pictureBoxProNevyplneny = value; }
		}

		/// <summary>
		/// Je-li nabizen jen jeden operator, prvek se jen zobrazi (nelze ho menit).
		/// </summary>
		public bool ZobrazitJednuMoznostLabelem
		{
			get { return zobrazitJednuMoznostLabelem; }
			set
			{
				zobrazitJednuMoznostLabelem = value;
				nastavJednuMoznost();
			}
		}
		#endregion

		#region Metody
		private void nastavJednuMoznost()
		{
			this.Enabled = !(zobrazitJednuMoznostLabelem && Items.Count == 1);
		}

		private static string sqlOperator(string polozka)
		{
			int od = polozka.LastIndexOf('(');
			int po = polozka.LastIndexOf(')');
			if (od < 0 || po <= od)
				return polozka.Trim();
			return polozka.Substring(od + 1, po - od - 1).Trim();
		}

		/// <summary>
		/// Ponecha jen povolene operatory (SQL operatory, null = vsechny) a vybere prednastaveny.
		/// Hodnotu k predvyplneni dosazuje prvek s hodnotou, ne vyber operatoru.
		/// </summary>
		public void NastavOperatory(string[] povoleneOperatory, string prednastavitOperator, string hodnotaKPredvyplneni)
		{
			if (povoleneOperatory != null)
			{
				List<string> povolene = new List<string>();
				foreach (string op in povoleneOperatory)
					povolene.Add(op.Trim().ToLower());
				for (int i = Items.Count - 1; i >= 0; i--)
				{
					if (!povolene.Contains(sqlOperator(Items[i].ToString()).ToLower()))
						Items.RemoveAt(i);
				}
				if (Items.Count > 0)
					SelectedIndex = 0;
			}
			if (prednastavitOperator != null)
			{
				for (int i = 0; i < Items.Count; i++)
				{
					if (sqlOperator(Items[i].ToString()).ToLower() == prednastavitOperator.Trim().ToLower())
						SelectedIndex = i;
				}
			}
			nastavJednuMoznost();
		}

		/// <summary>
		/// SQL operator vybrane polozky (napr. "=", "in", "is null"); null, neni-li nic vybrano.
		/// </summary>
		public string VratOperatorZComboBoxu()
		{
			if (SelectedItem == null)
				return null;
			return sqlOperator(SelectedItem.ToString());
		}
		#endregion
	}
}
