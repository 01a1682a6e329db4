/*
 * Drop-down list whose value is the code of the selected item from a DropDownSeznam, with an
 * optional empty first item, a mandatory-field check, and write access driven by session rights.
 * Replacing the list or toggling the empty item rebuilds the items and restores the previous code.
 * Selecting by code raises ValueChanged through OnSelectedIndexChanged. The effective Enabled
 * state combines the requested state with the access level, so either one can disable the control
 * without losing the other.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Security;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Rozbalovací seznam nad pevným seznamem kódů (DropDownSeznam). Hodnotou je kód vybrané položky (Kod);
	/// s PovolitPrazdne je na začátku prázdná položka s kódem EmptyValue.
	/// </summary>
	public class DropDownComboBox : ComboBox, ICheckable, ISecurityWinControl, IUID
	{
		/// <summary>
		/// Kód prázdné položky.
		/// </summary>
		public static string EmptyValue = "";

		#region Atributy

		private DropDownSeznam ddItems;
		private bool povolitPrazdne;
		private bool povinne;
		private bool nenastavovatNahodnouHodnotu;
		private string dalsiWhere;
		private bool modAddParams;
		private bool vsechnyVyrazy;
		private AvPictureBox pictureBoxProNevyplneny;
		private string uid;
		private string guidProPravo;
		private ConditionList condList;
		private Pristupnosti pristup = Pristupnosti.Zapis;
		/// <summary>
		/// Requested Enabled value, kept apart from base.Enabled so that Pristup can disable the
		/// control without overwriting it. Example: Enabled = true with Pristup = Cteni leaves the
		/// control disabled, and switching Pristup back to Zapis enables it again.
		/// </summary>
		private bool enabled = true;

		#endregion

		/// <summary>
		/// Vyvolá se při změně vybrané hodnoty.
		/// </summary>
		public event EventHandler ValueChanged;

		public DropDownComboBox()
		{
			// DropDownList allows only picking listed items, never typing free text.
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		#region Polozky

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DropDownSeznam DDItems
		{
			get { return ddItems; }
			set
			{
				ddItems = value;
				naplnPolozky();
			}
		}

		/// <summary>
		/// Zda seznam nabízí prázdnou položku.
		/// </summary>
		[DefaultValue(false)]
		public bool PovolitPrazdne
		{
			get { return povolitPrazdne; }
			set
			{
				povolitPrazdne = value;
				naplnPolozky();
			}
		}

		private void naplnPolozky()
		{
			// The current code is saved before Items.Clear and reselected afterwards; if the new
			// list lacks that code, nothing stays selected.
			string kod = Kod;
			BeginUpdate();
			try
			{
				Items.Clear();
				if (povolitPrazdne)
				{
					Items.Add(new DropDownSeznam.DDItem(EmptyValue, ""));
				}
				if (ddItems != null && ddItems.Items != null)
				{
					foreach (DropDownSeznam.DDItem item in ddItems.Items)
					{
						Items.Add(item);
					}
				}
			}
			finally
			{
				EndUpdate();
			}
			Kod = kod;
		}

		/// <summary>
		/// Kód vybrané položky; null, když není nic vybráno. Neznámý kód výběr zruší.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Kod
		{
			get
			{
				DropDownSeznam.DDItem item = SelectedItem as DropDownSeznam.DDItem;
				return item == null ? null : item.Kod;
			}
			set
			{
				// Linear search for the first item with this code; no match sets index -1, which
				// clears the selection.
				int index = -1;
				for (int i = 0; i < Items.Count; i++)
				{
					if (((DropDownSeznam.DDItem)Items[i]).Kod == value)
					{
						index = i;
						break;
					}
				}
				SelectedIndex = index;
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			// Selection changes made in code through Kod also pass through here and raise
			// ValueChanged.
			if (ValueChanged != null)
			{
				ValueChanged(this, e);
			}
		}

		#endregion

		#region Povinne

		[DefaultValue(false)]
		public bool Povinne
		{
			get { return povinne; }
			set { povinne = value; }
		}

		/// <summary>
		/// Vyplněno je, když je vybrána neprázdná položka.
		/// </summary>
		public bool IsValid()
		{
			// A selected item whose code is blank, or only whitespace after trimming, counts as
			// not filled.
			return Kod != null && Kod != EmptyValue && Kod.Trim().Length > 0;
		}

		public string ErrorMessageProNevyplneny
		{
			// Both messages come from the global texts of AvTextBox, so every instance shows the
			// same wording.
			get { return AvTextBox.ErrorMessageProNevyplnenyGlobal; }
		}

		public string ErrorMessageToolTipNadVykricnikemProNevyplneny
		{
			get { return AvTextBox.ErrorMessageToolTipProNevyplneneControlkyGlobal; }
		}

		[DefaultValue(false)]
		public bool NenastavovatNahodnouHodnotu
		{
			get { return nenastavovatNahodnouHodnotu; }
			set { nenastavovatNahodnouHodnotu = value; }
		}

		/// <summary>
		/// Vybere náhodnou neprázdnou položku.
		/// </summary>
		public bool NastavSiNahodnouHodnotu()
		{
			bool vysledek = false;
			if (!nenastavovatNahodnouHodnotu)
			{
				// When the empty item exists it sits at index 0, so the range starts at 1;
				// Random.Next excludes its upper bound. Example: three codes plus the empty item
				// give Items.Count 4 and a chosen index of 1 to 3.
				int od = povolitPrazdne ? 1 : 0;
				if (Items.Count > od)
				{
					SelectedIndex = new Random().Next(od, Items.Count);
					vysledek = true;
				}
			}
			return vysledek;
		}

		/// <summary>
		/// Obrázek, kterým se označuje nevyplněná povinná položka.
		/// </summary>
		[DefaultValue(null)]
		public AvPictureBox PictureBoxProNevyplneny
		{
			get { return pictureBoxProNevyplneny; }
			set { pictureBoxProNevyplneny = value; }
		}

		#endregion

		#region Filtr

		[DefaultValue(null)]
		public string DalsiWhere
		{
			get { return dalsiWhere; }
			set { dalsiWhere = value; }
		}

		[DefaultValue(false)]
		public bool ModAddParams
		{
			get { return modAddParams; }
			set { modAddParams = value; }
		}

		[DefaultValue(false)]
		public bool VsechnyVyrazy
		{
			get { return vsechnyVyrazy; }
			set { vsechnyVyrazy = value; }
		}

		[DefaultValue(null)]
		public string UID
		{
			get { return uid; }
			set { uid = value; }
		}

		#endregion

		#region Prava

		[DefaultValue(null)]
		public string GuidProPravo
		{
			get { return guidProPravo; }
			set { guidProPravo = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ConditionList CondList
		{
			get { return condList; }
			set { condList = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Pristupnosti Pristup
		{
			get { return pristup; }
			set
			{
				pristup = value;
				base.Enabled = enabled && pristup.Equals(Pristupnosti.Zapis);
			}
		}

		[DefaultValue(true)]
		public new bool Enabled
		{
			get { return base.Enabled; }
			set
			{
				enabled = value;
				base.Enabled = enabled && pristup.Equals(Pristupnosti.Zapis);
			}
		}

		public void RefreshSecurityStatus()
		{
			if (GuidProPravo != null)
			{
				// jenPodminka chooses between the rights overloads with and without CondList.
				bool jenPodminka = Utils.Utils.PravaSPodminkama(CondList);
				// Write, read and deny are tested in that order and the first match wins. If none
				// matches, Pristup keeps its previous value, and with no GuidProPravo nothing
				// changes.
				if (jenPodminka ? Session.Current.Rights.IsAccessWrite(GuidProPravo, CondList) : Session.Current.Rights.IsAccessWrite(GuidProPravo))
				{
					Pristup = Pristupnosti.Zapis;
				}
				else if (jenPodminka ? Session.Current.Rights.IsAccessRead(GuidProPravo, CondList) : Session.Current.Rights.IsAccessRead(GuidProPravo))
				{
					Pristup = Pristupnosti.Cteni;
				}
				else if (jenPodminka ? Session.Current.Rights.IsAccessDeny(GuidProPravo, CondList) : Session.Current.Rights.IsAccessDeny(GuidProPravo))
				{
					Pristup = Pristupnosti.Nepovolen;
				}
			}
		}

		#endregion
	}
}
