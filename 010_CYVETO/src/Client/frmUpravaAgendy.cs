/*
 * Lets the user reorder an AvSeznamMenu's items and choose which are visible, each item's check
 * mark standing for its Visible flag. presun moves the selected item; OK runs the base handler,
 * then passes the items in list order to SetItems.
 */
using System;
using System.Collections.Generic;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.BasicForms;

namespace CYVETO.Client
{
	/// <summary>
	/// Uprava menu agendy: poradi polozek (Nahoru, Dolu) a jejich viditelnost (zaskrtnuti). Po OK
	/// se zmeny zapisi do menu; hlavni okno pak menu agendy sestavi znovu.
	/// </summary>
	public partial class frmUpravaAgendy : frmOkZrus
	{
		private AvSeznamMenu menu;

		public frmUpravaAgendy(AvSeznamMenu menu)
		{
			this.menu = menu;
			InitializeComponent();
			foreach (AvSeznamMenu.Item item in menu.Items)
				lstPolozky.Items.Add(item, item.Visible);
			if (lstPolozky.Items.Count > 0)
				lstPolozky.SelectedIndex = 0;
		}

		/// <summary>
		/// Removing and reinserting an item clears its check, so the state is read first and
		/// restored at j; at an edge, e.g. i = 0 with smer = -1, nothing moves.
		/// </summary>
		private void presun(int smer)
		{
			int i = lstPolozky.SelectedIndex;
			int j = i + smer;
			if (i < 0 || j < 0 || j >= lstPolozky.Items.Count)
				return;
			object polozka = lstPolozky.Items[i];
			bool zaskrtnuta = lstPolozky.GetItemChecked(i);
			lstPolozky.Items.RemoveAt(i);
			lstPolozky.Items.Insert(j, polozka);
			lstPolozky.SetItemChecked(j, zaskrtnuta);
			lstPolozky.SelectedIndex = j;
		}

		private void btnNahoru_Click(object sender, EventArgs e)
		{
			presun(-1);
		}

		private void btnDolu_Click(object sender, EventArgs e)
		{
			presun(1);
		}

		protected override void btnOK_Click(object sender, EventArgs e)
		{
			base.btnOK_Click(sender, e);
			List<AvSeznamMenu.Item> polozky = new List<AvSeznamMenu.Item>();
			for (int i = 0; i < lstPolozky.Items.Count; i++)
			{
				AvSeznamMenu.Item item = (AvSeznamMenu.Item)lstPolozky.Items[i];
				// The list holds the menu's own Item objects, so Visible is set on them directly.
				item.Visible = lstPolozky.GetItemChecked(i);
				polozky.Add(item);
			}
			menu.SetItems(polozky.ToArray());
		}
	}
}
