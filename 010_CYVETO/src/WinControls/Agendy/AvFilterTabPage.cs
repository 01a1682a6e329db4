using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.WinControls.Filter;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Pruh zalozek s pevnymi filtry nad seznamem s cudly: prvni zalozka "Vše" je bez filtru,
	/// vyber dalsi zalozky omezi radky seznamu jejim vyrazem. Vybrana zalozka se uklada do
	/// uzivatelske konfigurace.
	/// </summary>
	public class AvFilterTabPage : TabControl
	{
		#region Promenne
		private AvSeznamSCudly seznamSCudly;
		private List<string> vyrazy = new List<string>();
		private bool filtrovano = false;
		#endregion

		public AvFilterTabPage()
		{
			this.Height = 24;
			this.TabPages.Add(new TabPage("Vše"));
			this.vyrazy.Add(null);
			this.SelectedIndexChanged += new EventHandler(avFilterTabPage_SelectedIndexChanged);
		}

		#region Vlastnosti
		/// <summary>
		/// Seznam, ktery zalozky filtruji.
		/// </summary>
		public AvSeznamSCudly SeznamSCudly
		{
			get { return seznamSCudly; }
			set { seznamSCudly = value; }
		}
		#endregion

		#region Zalozky
		/// <summary>
		/// Prida zalozku s filtrem; vyber = true ji hned vybere.
		/// </summary>
		public void PridejZalozkuSFiltrem(string nazev, string vyraz, bool vyber)
		{
			this.TabPages.Add(new TabPage(nazev));
			this.vyrazy.Add(vyraz);
			if (vyber)
				this.SelectedIndex = this.TabPages.Count - 1;
		}

		/// <summary>
		/// Vybere zalozku podle poradi (0 = bez filtru).
		/// </summary>
		public void VyberZalozku(int index)
		{
			if (index >= 0 && index < this.TabPages.Count)
			{
				if (this.SelectedIndex == index)
					RefreshFiltr();
				else
					this.SelectedIndex = index;
			}
		}

		/// <summary>
		/// Vrati vyraz vybrane zalozky (null = bez filtru).
		/// </summary>
		public string VratFilterWhere()
		{
			if (this.SelectedIndex < 0 || this.SelectedIndex >= vyrazy.Count)
				return null;
			return vyrazy[this.SelectedIndex];
		}

		/// <summary>
		/// Znovu pouzije filtr vybrane zalozky (po nacteni dat). Zalozka bez filtru zrusi jen filtr,
		/// ktery predtim nastavila jina zalozka (jiny filtr seznamu, napr. pro rozpad, zustane).
		/// </summary>
		public void RefreshFiltr()
		{
			if (seznamSCudly != null && !seznamSCudly.OdstranSiObjektyVolano)
			{
				string vyraz = VratFilterWhere();
				if (vyraz != null)
				{
					seznamSCudly.FiltrujSe(vyraz);
					filtrovano = true;
				}
				else if (filtrovano)
				{
					seznamSCudly.FiltrujSe("");
					filtrovano = false;
				}
			}
		}

		private void avFilterTabPage_SelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshFiltr();
		}
		#endregion

		#region Nastaveni
		private string klicNastaveni()
		{
			return seznamSCudly == null ? null : seznamSCudly.GuidForXML + "_filtrZalozka";
		}

		/// <summary>
		/// Ulozi vybranou zalozku do uzivatelske konfigurace.
		/// </summary>
		public void SaveOptionToXML()
		{
			string klic = klicNastaveni();
			if (klic != null && this.TabPages.Count > 1)
				AvClientUserConfigSingl.SetProperty(klic, this.SelectedIndex.ToString());
		}

		/// <summary>
		/// Nacte vybranou zalozku z uzivatelske konfigurace.
		/// </summary>
		public void ReadOptionFromXML()
		{
			string klic = klicNastaveni();
			if (klic != null && this.TabPages.Count > 1)
			{
				int index;
				if (int.TryParse(AvClientUserConfigSingl.GetProperty(klic, "0"), out index))
					VyberZalozku(index);
			}
		}
		#endregion

		#region Definice filtru
		/// <summary>
		/// Naplni definici filtru ze seznamu: sloupce gridu (nazvy v datasetu a popisky), jejich
		/// typy, nazvy pro SQL a pro filtr, prevodni mapovani a UID seznamu.
		/// </summary>
		public static void NaplnDefiniciFiltru(ref cDefiniceFiltru definice, AvSeznamSCudly seznam, bool vyber)
		{
			if (definice == null)
				definice = new cDefiniceFiltru();

			string[,] sloupce = seznam.GetColumnMapping();
			int pocet = sloupce == null ? 0 : sloupce.GetLength(0);
			string[] columnNames = new string[pocet];
			string[] names = new string[pocet];
			string[] types = new string[pocet];
			Type[] realTypes = new Type[pocet];
			string[] sqlNames = new string[pocet];
			string[] filterNames = new string[pocet];

			string[,] typy = seznam.GetFilterTypeMapping();
			Type[] skutecneTypy = seznam.GetRealFilterTypeMapping();
			string[,] sqlMapping = seznam.GetSQLColumnMapping();
			string[,] filterMapping = seznam.GetFilterColumnMapping();

			for (int i = 0; i < pocet; i++)
			{
				columnNames[i] = sloupce[i, 0];
				names[i] = sloupce[i, 1];
				types[i] = "null";
				sqlNames[i] = sloupce[i, 0];
				filterNames[i] = sloupce[i, 0];
				int j = najdi(typy, columnNames[i]);
				if (j >= 0)
				{
					types[i] = typy[j, 1];
					if (skutecneTypy != null && j < skutecneTypy.Length)
						realTypes[i] = skutecneTypy[j];
				}
				j = najdi(sqlMapping, columnNames[i]);
				if (j >= 0)
					sqlNames[i] = sqlMapping[j, 1];
				j = najdi(filterMapping, columnNames[i]);
				if (j >= 0)
					filterNames[i] = filterMapping[j, 1];
			}

			definice.ColumnNames = columnNames;
			definice.Names = names;
			definice.Types = types;
			definice.RealTypes = realTypes;
			definice.SQLColumnNames = sqlNames;
			definice.FilterColumnNames = filterNames;
			definice.TypesForFilterTypeMapping = seznam.TypesForFilterTypeMapping;
			definice.ObjectsForFilterTypeMapping = seznam.ObjectsForFilterTypeMapping;
			definice.UID = seznam.GuidForXML;
			definice.BaseSeznam = seznam;
			definice.Vyber = vyber;
			if (seznam.ObjektProLoad != null)
				definice.AdditionalParms = seznam.ObjektProLoad.AdditionalParms;
		}

		private static int najdi(string[,] mapping, string sloupec)
		{
			if (mapping != null)
			{
				for (int i = 0; i < mapping.GetLength(0); i++)
				{
					if (mapping[i, 0] == sloupec)
						return i;
				}
			}
			return -1;
		}
		#endregion
	}
}
