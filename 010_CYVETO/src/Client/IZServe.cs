using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Servis;
using Session = CYVETO.CYVETOFramework.Session;

namespace CYVETO.Client
{
	/// <summary>
	/// Informacni zpravy pro uzivatele: neprectene zpravy prihlaseneho uzivatele se ukazou jedna po
	/// druhe a po zobrazeni se oznaci jako prectene.
	/// </summary>
	public class IZServe
	{
		private static bool probiha = false;

		/// <summary>
		/// Ukaze neprectene zpravy (po prihlaseni i pri pravidelne obnove klienta).
		/// </summary>
		public static void NoveZpravy(bool poPrihlaseni)
		{
			// Timer may tick while the previous messages are still shown.
			if (probiha || Session.Current.ID.IsNull)
				return;
			probiha = true;
			try
			{
				DataTable zpravy = cBaseDataCommunication.VratTabulkuZSQL("cZpravaInfoUzivatel", Session.Current.ID, "precteno is null");
				foreach (DataRow radek in zpravy.Rows)
				{
					frmShowInfoZpravaDetail frm = new frmShowInfoZpravaDetail((DBGuid)radek["cZpravaInfo_id"].ToString(), radek);
					frm.ShowAsDialog();

					cZpravaInfoUzivatel precteni = new cZpravaInfoUzivatel(Session.Current.ID);
					precteni = (cZpravaInfoUzivatel)precteni.ClientLoad(radek["id"].ToString());
					precteni.Precteno = (DBDateTime)DateTime.Now;
					precteni.ClientSave();
				}
			}
			finally
			{
				probiha = false;
			}
		}
	}
}
