using System.Collections;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Dimenze rozpočtu (RP) pro číselníky pravomocí.
	/// </summary>
	public static class CiselnikRPDimenze
	{
		/// <summary>
		/// Přidá do rozbalovacího seznamu číselníku sloupce s kódem a názvem každé používané dimenze
		/// (sloupce kod_X a nazev_X).
		/// </summary>
		public static void PridejPopupColumnsDynDimenzi(AvCiselnik ciselnik)
		{
			Hashtable p = new Hashtable();
			p.Add("pouzePouzite", true);
			DataTable dim = cBaseDataCommunication.VratTabulkuZSQL("cRTDimenzeAgenda", Session.Current.ID, null, p);
			foreach (DataRow dr in dim.Rows)
			{
				ciselnik.AddPopupColumn("kod_" + dr["Ciselnik"].ToString(), dr["ciselnikNazevZkratka"].ToString() + " - kód", 30);
				ciselnik.AddPopupColumn("nazev_" + dr["Ciselnik"].ToString(), dr["ciselnikNazevZkratka"].ToString() + " - název", 30);
			}
		}
	}
}
