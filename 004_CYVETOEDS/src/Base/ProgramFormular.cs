using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using CYVETO.Client;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Akce;
using CYVETO.Prizpusobeni;
using CYVETO.Sys;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Spouštěcí třída formuláře EDS (EDSformular.exe soubor.EDS): bez databáze otevře soubor
	/// projektu a ukáže ho v okně projektu.
	/// </summary>
	public class ProgramFormular
	{
		[STAThread]
		static void Main(string[] args)
		{
			HlavniTrida.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.EDSForm;
			AvTrace.SetBezimBezDatabaze(true);
			StartUpUtils.InitApplication(args);
			StartUpUtils.InitApplicationPriSplashSc();

			cDataFormu dataFormu = new cDataFormu();
			if (args.Length > 0)
			{
				dataFormu.SouborPracovni = args[0];
				// Balíček formuláře (sfx.xml) přesune soubor projektu z instalační složky do Dokumentů (soubor, který
				// neexistuje, se hledá jako bez argumentu; soubor, který už v Dokumentech je, tam zůstane).
				if (args.Length > 1 && args[1] == "moveEDSFileToDocuments" && File.Exists(args[0]))
				{
					dataFormu.SouborPracovni = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), Path.GetFileName(args[0]));
					if (!string.Equals(Path.GetFullPath(args[0]), Path.GetFullPath(dataFormu.SouborPracovni), StringComparison.OrdinalIgnoreCase))
					{
						File.Delete(dataFormu.SouborPracovni);
						File.Move(args[0], dataFormu.SouborPracovni);
					}
				}
			}
			if (!dataFormu.OtevriSouborProjektu())
			{
				return;
			}
			caMain.DataFormu = dataFormu;

			frmProjekt okno = new frmProjekt(dataFormu);
			okno.ShowAsForm(null);
			okno.Thisform.Menu = new MainMenu(new MenuItem[] { new MenuItem("Soubor", new MenuItem[] {
				new MenuItem("Uložit do souboru", (o, e) => okno.SaveFormAutomat()),
				new MenuItem("Odeslat", (o, e) => odeslat(okno, dataFormu)),
				new MenuItem("Test spojení", (o, e) => testSpojeni(dataFormu)),
				new MenuItem("-"),
				new MenuItem("Konec", (o, e) => okno.Thisform.Close()) }) });
			Application.Run(okno.Thisform);
		}

		#region Menu

		/// <summary>
		/// Uloží projekt do databáze serveru (anonymní klient, element sava v client.config): odesílá se
		/// projekt, jak je v souboru, proto se nejdřív uloží změny okna.
		/// </summary>
		private static void odeslat(frmProjekt okno, cDataFormu dataFormu)
		{
			okno.SaveFormAutomat();
			cProjekt projekt = dataFormu.Nacti<cProjekt>();
			cProjektUcastnik ucastnik = dataFormu.Nacti<cProjektUcastnik>();
			NH_DT_DT_Int_Int_Int_Int bilance = dataFormu.VratTabulkyBilance();
			DataTable harmonogram = dataFormu.VratTabulku("_eHarmonogramGrid");
			DataTable parametry = dataFormu.VratTabulku("_eParametr");
			DataTable cile = dataFormu.VratTabulku("_eCil");
			DataTable indikatory = dataFormu.VratTabulku("_eIndikator");
			DataTable poznamky = dataFormu.VratTabulku("_ePoznamka");
			dataFormu.eProjektID = projekt.ID;
			dataFormu.KamUkladamData = KamSDatyEnum.Webservice;
			try
			{
				string hlaska = dataFormu.UlozData(projekt, ucastnik, bilance.RetDataTableI, bilance.RetDataTableN, bilance.MinRokInvest, bilance.MaxRokInvest,
					bilance.MinRokNeInvest, bilance.MaxRokNeInvest, harmonogram, parametry, cile, indikatory, poznamky);
				AvMessageBox.Show(hlaska == projekt.ID ? "Projekt byl odeslán." : hlaska, "Odeslat", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (NeprihlasenoException)
			{
				// LoginAppServer již chybu přihlášení ohlásil.
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex);
			}
			finally
			{
				dataFormu.KamUkladamData = KamSDatyEnum.Soubor;
			}
		}

		private static void testSpojeni(cDataFormu dataFormu)
		{
			try
			{
				AvMessageBox.Show(dataFormu.TestSpojeni(), "Test spojení", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (NeprihlasenoException)
			{
				// LoginAppServer již chybu přihlášení ohlásil.
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex);
			}
		}

		#endregion
	}
}
