using System;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Tlačítko "Uložit" formuláře s nabídkou: Uložit, Uložit a přidat další, OK a Výchozí nastavení.
	/// Viditelné jsou zpočátku Uložit a Uložit a přidat; formulář si ostatní zapíná sám.
	/// </summary>
	public class AvButtonUloz : AvArrowButton
	{
		public AvMenuItem itemUloz;
		private AvMenuItem itemUlozAPridej;
		private AvMenuItem itemOK;
		private AvMenuItem itemVychoziNastaveni;

		public AvButtonUloz()
		{
			itemUloz = new AvMenuItem("&Uložit");
			itemUloz.UID = "ULOZ";
			itemUlozAPridej = new AvMenuItem("Uložit a &přidat");
			itemUlozAPridej.UID = "ULOZAPRIDEJ";
			itemOK = new AvMenuItem("&OK");
			itemOK.UID = "OK";
			itemOK.Visible = false;
			itemVychoziNastaveni = new AvMenuItem("&Výchozí nastavení");
			itemVychoziNastaveni.UID = "VYCHOZI";
			itemVychoziNastaveni.Visible = false;
			AvContextMenu = new AvContextMenu(new AvMenuItem[] { itemUloz, itemUlozAPridej, itemOK, itemVychoziNastaveni });
			DefaultMenuItem = itemUloz;
			Poradi = 1;
		}

		public AvMenuItem ItemUloz
		{
			get { return itemUloz; }
		}

		public AvMenuItem ItemUlozAPridej
		{
			get { return itemUlozAPridej; }
		}

		public AvMenuItem ItemOK
		{
			get { return itemOK; }
		}

		public AvMenuItem ItemVychoziNastaveni
		{
			get { return itemVychoziNastaveni; }
		}
	}
}
