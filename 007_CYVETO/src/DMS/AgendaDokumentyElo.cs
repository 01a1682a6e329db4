using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.DMS
{
	/// <summary>
	/// Podagenda dokumentů v DMS jedné entity (např. písemnosti): seznam záznamů o dokumentech
	/// (cDokumentDMS) a menu MenuDokumentyElo.
	/// </summary>
	public class AgendaDokumentyElo : PraAgenda
	{
		#region Delegati

		/// <summary>
		/// Akce po podepsání, orazítkování, zařazení do el. výpravny a uložení do DMS; vrací, zda byl
		/// záznam odeslán.
		/// </summary>
		public delegate bool PoPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoElaDelegate(PraAgenda nadAgenda, IObjectDMS entita, object parametr);

		/// <summary>
		/// Akce po potvrzení seznamu zaregistrovaných dokumentů; vrací, zda proběhla.
		/// </summary>
		public delegate bool ShowRegisteredDocumentsListDelegate();

		#endregion

		#region Fields

		/// <summary>
		/// Entita, jejíž dokumenty agenda zobrazuje
		/// </summary>
		public IObjectDMS agendaPrimaryEntity;

		/// <summary>
		/// Záznam hlavního dokumentu entity v DMS
		/// </summary>
		public PrimaryDocContainer agendaPrimaryContainer;

		/// <summary>
		/// Záznam o hlavním dokumentu entity nebo null, pokud entita hlavní dokument nemá
		/// </summary>
		public cDokumentDMS agendaPrimaryRecord;

		/// <summary>
		/// Agenda je spuštěna z nadřízené agendy
		/// </summary>
		public bool jsemPodAgenda;

		/// <summary>
		/// Lze přidávat dokumenty ze zásobníku
		/// </summary>
		public bool addFromMailVisible;

		/// <summary>
		/// Lze přidávat dokumenty prostřednictvím štítku s čárovým kódem
		/// </summary>
		public bool addFromPrinterVisible;

		private AvSeznamSCudly seznamDokumentu;

		#endregion

		#region Constructors

		/// <summary>
		/// Podagenda dokumentů entity.
		/// </summary>
		/// <param name="nadAgenda">Nadřízená agenda</param>
		/// <param name="IDAgendy">ID agendy</param>
		/// <param name="entita">Entita s dokumenty</param>
		/// <param name="readOnly">Jen prohlížení</param>
		public AgendaDokumentyElo(PraAgenda nadAgenda, string IDAgendy, IObjectDMS entita, bool readOnly)
			: base(nadAgenda, IDAgendy, IDAgendy)
		{
			jsemPodAgenda = (nadAgenda != null);
			inicializuj(entita, readOnly);
		}

		/// <summary>
		/// Agenda spuštěná ze seznamu agend: dokumenty nové písemnosti.
		/// </summary>
		/// <param name="agenda">Definice agendy ze seznamu agend</param>
		public AgendaDokumentyElo(IDefiniceAgendy agenda)
			: base(agenda)
		{
			cPisemnost pisemnost = new cPisemnost(Session.Current.ID);
			pisemnost.Vec = agenda.Label;
			pisemnost.ID = pisemnost.ClientSave();
			NadpisNadAgendou = agenda.Label;
			inicializuj(pisemnost, false);
		}

		private void inicializuj(IObjectDMS entita, bool readOnly)
		{
			agendaPrimaryEntity = entita;
			addFromMailVisible = Session.Current.Rights.IsAccessExecute("cDokumentDMS_MailBox");
			addFromPrinterVisible = Session.Current.Rights.IsAccessExecute("cDokumentDMS_Printer");
			nactiHlavniDokument();

			seznamDokumentu = new AvSeznamSCudly();
			DataProSeznam data = new DataProSeznam("cDokumentDMS", Session.Current.ID);
			data.PridejAdditionalParms("cPisemnost_id", entita.ID);
			seznamDokumentu.ColumnMapping(new string[] { "nazev", "typDokumentu", "deleted" }, new string[] { "Název", "Typ dokumentu", "Smazáno" });
			seznamDokumentu.IDIdentifier = "id";
			seznamDokumentu.ObjektProLoad = data;
			Seznam = seznamDokumentu;

			MenuDokumentyElo menu = new MenuDokumentyElo(this, readOnly, true, true, false, false);
			AvMenu = menu;
			seznamDokumentu.SynchronizeEvent += new SynchronizeDelegate(menu.Synchronize);
			seznamDokumentu.Requery();
		}

		#endregion

		#region Parametry pro formulare

		/// <summary>
		/// Parametry pro přidání hlavního dokumentu.
		/// </summary>
		public EloDocFrmParametr ParamProPridani()
		{
			EloDocFrmParametr ret = new EloDocFrmParametr();
			ret.primaryEntity = agendaPrimaryEntity;
			ret.primaryContainer = agendaPrimaryContainer;
			ret.activeDokument = new cDokumentDMS(Session.Current.ID);
			ret.activeDokument.CPisemnost_id = agendaPrimaryEntity.ID;
			ret.activeDokument.TypDokumentu = 0;
			return ret;
		}

		/// <summary>
		/// Parametry pro přidání doplňujícího dokumentu k hlavnímu; null, pokud entita hlavní
		/// dokument nemá.
		/// </summary>
		public EloDocFrmParametr ParamProPridaniPrilohy()
		{
			if (agendaPrimaryRecord == null)
			{
				AvMessageBox.Show("Nejdříve přidejte hlavní dokument.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
			EloDocFrmParametr ret = ParamProPridani();
			ret.activeContainer = new BaseDocContainer();
			ret.activeContainer.DocumentType = agendaPrimaryContainer.DocumentType;
			ret.activeDokument.CDokumentDMS_id = agendaPrimaryRecord.ID;
			ret.activeDokument.TypDokumentu = 1;
			return ret;
		}

		/// <summary>
		/// Parametry pro práci s dokumentem na vybraném řádku; null, pokud není vybrán.
		/// </summary>
		public EloDocFrmParametr ParamProEdit()
		{
			DataRow dr = ((ISeznamProMenu)Seznam).CurrentDataRow;
			if (dr == null)
			{
				AvMessageBox.Show("Není vybrán žádný dokument.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
			EloDocFrmParametr ret = new EloDocFrmParametr();
			ret.primaryEntity = agendaPrimaryEntity;
			ret.primaryContainer = agendaPrimaryContainer;
			ret.activeDokument = new cDokumentDMS(Session.Current.ID);
			ret.activeDokument = (cDokumentDMS)ret.activeDokument.ClientLoad(dr["id"].ToString());
			ret.activeContainer = EloClientSingle_Proxy.GetDocumentById(Session.Current.ID, ret.activeDokument.DmsID) as BaseDocContainer;
			return ret;
		}

		#endregion

		#region Metody

		/// <summary>
		/// Nastaví nový hlavní dokument entity a znovu načte seznam.
		/// </summary>
		public void SetPrimaryRecord(cDokumentDMS dokument)
		{
			agendaPrimaryRecord = dokument;
			BaseDocContainer zaznam = EloClientSingle_Proxy.GetDocumentById(Session.Current.ID, dokument.DmsID) as BaseDocContainer;
			if (zaznam is PrimaryDocContainer)
				agendaPrimaryContainer = (PrimaryDocContainer)zaznam;
			((ISeznamSCudly)Seznam).RefreshDataset();
		}

		/// <summary>
		/// Zobrazí seznam nesmazaných dokumentů tabulky a po potvrzení uživatelem zavolá akci.
		/// </summary>
		/// <param name="dokumenty">Tabulka záznamů o dokumentech (sloupce nazev a deleted)</param>
		/// <param name="akce">Akce po potvrzení</param>
		public static void ShowRegisteredDocumentsList(DataTable dokumenty, ShowRegisteredDocumentsListDelegate akce)
		{
			StringBuilder seznam = new StringBuilder();
			foreach (DataRow dr in dokumenty.Rows)
			{
				if (!string.Equals(dr["deleted"].ToString(), "A", StringComparison.OrdinalIgnoreCase))
					seznam.Append(dr["nazev"].ToString()).Append("\r\n");
			}
			if (AvMessageBox.Show("Odeslat písemnost s těmito dokumenty?\r\n\r\n" + seznam.ToString(), "Dotaz", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				akce();
		}

		/// <summary>
		/// Načte hlavní dokument entity a jeho záznam v DMS; entita bez hlavního dokumentu dostane
		/// nový prázdný záznam.
		/// </summary>
		private void nactiHlavniDokument()
		{
			agendaPrimaryRecord = null;
			agendaPrimaryContainer = null;
			if (!agendaPrimaryEntity.CDokumentDMS_ID.IsNull)
			{
				cDokumentDMS hlavni = new cDokumentDMS(Session.Current.ID);
				agendaPrimaryRecord = (cDokumentDMS)hlavni.ClientLoad(agendaPrimaryEntity.CDokumentDMS_ID.ToString());
				agendaPrimaryContainer = EloClientSingle_Proxy.GetDocumentById(Session.Current.ID, agendaPrimaryRecord.DmsID) as PrimaryDocContainer;
			}
			if (agendaPrimaryContainer == null)
			{
				agendaPrimaryContainer = new PrimaryDocContainer();
				agendaPrimaryContainer.DocumentType = BaseDocContainer.AbbrevAsDocumentType(agendaPrimaryEntity.SQLObjectName);
			}
		}

		#endregion
	}
}
