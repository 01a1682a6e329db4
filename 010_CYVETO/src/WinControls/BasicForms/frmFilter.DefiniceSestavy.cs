using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.Sestavy;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.BasicForms
{
	public partial class frmFilter
	{
		#region Sestaveni z definice sestavy

		/// <summary>
		/// Vytvoří prvky filtru podle sloupců definice sestavy: každý sloupec s třídou filtru dostane prvek
		/// v rámečku s popiskem. Před načtením formuláře se požadavek jen zapamatuje a splní se v Load.
		/// </summary>
		public virtual void NactiSeZDefiniceSestavy(DefiniceSestavy definice)
		{
			definiceBackUp = definice;
			if (!afterLoad)
			{
				NactiSeZDefiniceSestavyRequest = true;
				return;
			}
			NactiSeZDefiniceSestavyRequest = false;
			definiceSestavy = definice;
			if (definice == null)
			{
				return;
			}

			// Controls built for an earlier definition are removed first.
			odpojUdalosti(HorniPanel, 1);
			for (int i = HorniPanel.Controls.Count - 1; i >= 0; i--)
			{
				if (HorniPanel.Controls[i] != prgPaperOrientation)
				{
					HorniPanel.Controls.RemoveAt(i);
				}
			}

			pouzivaSeNekdeTempTabulka = false;
			int top = 8;
			int tabIndex = 0;
			int sirka = Math.Max(HorniPanel.ClientSize.Width - 24, 200);
			if (definice.SloupeckySestavy != null)
			{
				foreach (SloupecekProSestavu sloupec in definice.SloupeckySestavy)
				{
					ISourceProFiltry zdroj = sloupec.VratTriduZDefinice(definice);
					if (zdroj == null)
					{
						continue;
					}
					Control ctrl = (Control)zdroj;
					if (ctrl is IWhereAbleControl)
					{
						IWhereAbleControl where = (IWhereAbleControl)ctrl;
						where.UID = sloupec.JmenoVDatabazi;
						where.ModAddParams = sloupec.DoAdditionalParams;
						if (sloupec.DalsiWhere != null)
						{
							where.DalsiWhere = sloupec.DalsiWhere;
						}
						where.AfterValueChange += new EventHandler(frmFilter_AfterValueChange);
					}
					if (ctrl is ICheckable)
					{
						((ICheckable)ctrl).Povinne = sloupec.Povinne;
					}
					if (zdroj.UseTempTable)
					{
						pouzivaSeNekdeTempTabulka = true;
					}
					// The group box takes the control's size, and the control is then shrunk to fit
					// inside its border.
					ctrl.Location = new Point(8, top);
					ctrl.Size = new Size(sirka, ctrl.Height + 25);
					Control ramecek = obalGroupBoxem(ctrl, sloupec.UzivatelskeJmeno);
					ramecek.TabIndex = tabIndex++;
					HorniPanel.Controls.Add(ramecek);
					top += ramecek.Height + 4;
				}
			}

			if (definice.ReportPaperOrientation == ReportUtility.ReportPaperOrientations.Landscape)
			{
				avrbLandscape.Checked = true;
			}
			else
			{
				avrbPortrail.Checked = true;
			}
		}

		/// <summary>
		/// Nastaví prvky podle uložených hodnot filtru; základní filtr žádné uložené hodnoty nepoužívá.
		/// </summary>
		public virtual void GetSavedFilterValues(DataTable ulozeneHodnoty)
		{
		}

		#endregion
	}
}
