/*
 * After the base load, and only when the form is editable, checks the proposal lock for the row's
 * akce_ID (or the agenda's is_Akce_ID for a new record). If a lock message comes back it marks the
 * project locked, and it always appends the returned text to the heading.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Base
{
	public class frmIaprofinPodAkceNeNavrhUPBase : frmIsprofinUPBase
	{
		public frmIaprofinPodAkceNeNavrhUPBase(AgendaIsprofinBase Agenda):base(Agenda)
		{}

		public frmIaprofinPodAkceNeNavrhUPBase()
		{}

		public override void Nacti(DataRow dr)
		{
			this.ProjektZamcen = false;

			base.Nacti(dr);
			if (!this.ReadOnly)
			{
				string retPravo;
				if (dr != null)
					retPravo = cZamek.JeZamcenoNavrhem(dr["akce_ID"].ToString(), Session.Current.ID);
				else if (iAgenda.is_Akce_ID == "")
					retPravo = " V soupisech nelze přidávat";
				else
					retPravo = cZamek.JeZamcenoNavrhem(iAgenda.is_Akce_ID, Session.Current.ID);
				// A non-empty reply that does not start with "~~" counts as a lock; a "~~…" reply
				// or an empty one only changes the heading.
				if (!retPravo.StartsWith("~~") && retPravo.Length > 0)
				{
					this.ProjektZamcen = true;
				}

				this.NadpisNadForm += retPravo;

				// provede zmenu ulozit a pridat na ulozit, tam kde neni akce..
				if (dr != null && iAgenda.is_Akce_ID == "")
				{
					this.btnUloz.ItemUlozAPridej.Visible = false;
					this.btnUloz.ItemUlozAPridej.Text = "Uložit";
				}
			}
		}
	}
}
