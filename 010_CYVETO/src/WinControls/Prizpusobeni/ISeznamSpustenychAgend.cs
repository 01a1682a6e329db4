/*
 * Declares the list of running agendas as a contract that the main window uses without knowing the
 * concrete control. Items are added as IDefiniceAgendy objects but are later selected, marked or
 * removed by their uid string. The list is hooked into the MDI container through ZapojSeDoObehu
 * and reports user actions back through its events.
 */
using System;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;

namespace CYVETO.WinControls.Prizpusobeni
{
	/// <summary>
	/// Seznam spustenych agend hlavniho okna (panel s tlacitky, polozky menu, ...).
	/// </summary>
	public interface ISeznamSpustenychAgend
	{
		#region Vlastnosti
		DockStyle Dock { get; set; }
		bool Visible { get; set; }
		bool JeSchovan { get; set; }
		/// <summary>
		/// These capability flags are read-only, so the implementation fixes them and callers can
		/// only query them.
		/// </summary>
		bool JeSkryvatelny { get; }
		bool JeUmistitelnyNahoreDoleVpravoVlevo { get; }
		bool JsemCtrlUmistVMDICtrl { get; }
		bool JsouZobrazenyVelkeIkony { get; set; }
		bool MaVelkemMaleIkony { get; }
		/// <summary>
		/// Returns an array, so more than one agenda can be selected at once.
		/// </summary>
		IDefiniceAgendy[] SelectedItems { get; }
		#endregion

		#region Udalosti
		event EventHandler DockChanged;
		event OtevriSeznamAgendDelegate OnOtevriSeznamAgend;
		event AgendaClickDelegate OnSelectEvent;
		event EventHandler ProbehloZobrazeniSkryti;
		event EventHandler ZavriAgendu;
		#endregion

		#region Metody
		void AddItem(IDefiniceAgendy agenda);
		void AgendaJeHotova(string uid);
		void NastavDefault();
		void NastavNacitaniProAgendu(string uid, bool probihaNacitaniDat);
		void RemoveItem(string uid);
		/// <summary>
		/// odznacOstatni chooses whether other selected items are cleared or kept.
		/// </summary>
		void SelectItem(string uid, bool odznacOstatni);
		void SkryjSe();
		void UnSelectItem(string uid);
		string[] VratIDSerazenychAgend();
		void ZapojSeDoObehu(IMainMdiContainer mdi);
		void ZobrazSe();
		#endregion
	}
}
