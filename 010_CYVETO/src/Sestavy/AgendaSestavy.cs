/*
 * An agenda that lists reports in a tree and shows the selected one in a DetailReports panel. The
 * constructor loads the tree from the cSestavySeznamAgenda list, optionally narrowed by a
 * two-letter code taken from the agenda ID, and prunes empty group rows after each load.
 * SestavDetail links tree and detail to each other. SpustAutomat walks the tree, selects each node
 * whose text matches the configured automat report names and runs its report through the detail.
 */
using System;
using System.Windows.Forms;
using CYVETO.WinControls;
using CYVETO.WinControls.Agendy;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.BasicForms;
using CYVETO.Prizpusobeni.Prostredi;
using CYVETO.Prizpusobeni.Messages;
using CYVETO.CYVETOFramework.Security;
using CYVETO.Prizpusobeni.Events;
using CYVETO.WinControls.Events;
using CYVETO.WinControls.Messages;
using CYVETO.WinControls.AvDevExpress;
using System.Data;
using System.Runtime.InteropServices;
using CYVETO.WinControls.DevExpressProbihac;
using CYVETO.XAMLControls.Tree;
using CYVETO.Sys;
using CYVETO.WinControls.WinFormControls;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Utils;

namespace CYVETO.Sestavy
{
	/// <summary>
	/// Summary description for AgendaSestavy.
	/// </summary>
	public class AgendaSestavy : CYVETO.CYVETOFramework.PraAgenda, CYVETO.WinControls.Interfaces.IAutomatAgenda, CYVETO.WinControls.Interfaces.IAutomatAgendaLowLevel
	{

		#region M_E_M_B_E_R_S

		/// <summary>
		/// Passed to every automatic report run; SpustLowLevelAutomat sets it to true, and nothing
		/// in this class sets it back.
		/// </summary>
		private bool lowLewel = false;
		#endregion M_E_M_B_E_R_S

		public AgendaSestavy(CYVETO.CYVETOFramework.IDefiniceAgendy agenda) : base(agenda)
		{
			string idProc = null;
			// Takes the two characters after the last underscore, e.g. "X_SE" gives "SE" and
			// "X_FI01" gives "FI". With no underscore, the first two characters are taken. Fewer
			// than two characters there makes Substring throw.
			idProc = agenda.ID.Substring(agenda.ID.LastIndexOf("_") + 1, 2);
			// "SE" in any letter case means no narrowing, so the whole list is loaded.
			if (idProc.ToUpper() == "SE")
			{
				idProc = null;
			}

			DataProSeznam _sez = new DataProSeznam("cSestavySeznamAgenda", CYVETO.CYVETOFramework.Session.Current.ID);
			// Subscribed before Requery so that even the first load is pruned by
			// sez_AfterLoadTable.
			_sez.AfterLoadTable += new DataProSeznam.AfterLoadDelegate(sez_AfterLoadTable);
			AvTreeViewSCudly seznam = new AvTreeViewSCudly();
            seznam.IgnorujChybejiciNody = true;
			SestavyMenu seznamMenu = new SestavyMenu(this);

			if (idProc != null)
			{
				_sez.Where = idProc;
			}

			seznam.ObjektProLoad = _sez;
			seznam.IDParentIdentifier = "idParent";
			seznam.IDText = "popisek";

			seznam.Picture = agenda.Picture;
			seznam.AddImage(@"\Images\servis\admin_user.ico");
			seznam.ImageIndexField = "imgIndex";
			seznam.SelectedImageIndexField = "imgIndex";
			seznam.Requery();

			this.Seznam = seznam;
			this.AvMenu = seznamMenu;
			this.NadpisNadAgendou = agenda.Description;

			// Expanding needs the nodes Requery has just built. Only the first root is opened, and
			// only for a narrowed list.
			if (idProc != null)
			{
				if (seznam.TreeView.Nodes.Count > 0)
				{
					seznam.TreeView.Nodes[0].Expand();
				}
			}
            seznam.SynchronizeEvent += new CYVETO.WinControls.Interfaces.SynchronizeDelegate(seznamMenu.Synchronize);
			this.BeforeCloseEvent += new System.ComponentModel.CancelEventHandler(agendaSestavy_BeforeCloseEvent);

		}

		public override Control SestavDetail()
		{
			DetailReports detail = new DetailReports(this);

			// Delegates run in subscription order, so on close the agenda's own handler added in
			// the constructor runs before the detail's.
			this.BeforeCloseEvent += new System.ComponentModel.CancelEventHandler(detail.AgendaSestavy_BeforeCloseEvent);
			detail.ObjectProZapinaniNacitani = (AvTreeViewSCudly)this.Seznam;
			((AvTreeViewSCudly)this.Seznam).ObjektProSynchronizaci = detail;
			return detail;
		}

		private void agendaSestavy_BeforeCloseEvent(object sender, System.ComponentModel.CancelEventArgs e)
		{
			((DetailReports)this.Detail).UkonciNacitani();
		}

		public void SpustLowLevelAutomat(string idZaznamuVGriduAg, DataRow dr) 
		{
			lowLewel = true;
			SpustAutomat();
		}


		/// <summary>
		/// Metoda automaticky otevře strom a spustí sestavy
		/// pro Low Level testy je možnost pustit pouze jednen konkrétní 
		/// </summary>
		public void SpustAutomat() 
		{
            AvTreeViewSCudly strom = (AvTreeViewSCudly)this.Seznam;

			// spustSestavuRekurzivne visits a root's descendants but never tests the root node
			// itself.
			foreach (TreeNode uzelRoot in strom.TreeView.Nodes) 
			{
					spustSestavuRekurzivne(uzelRoot);

			}
		}

		/// <summary>
		/// Metoda rekurzivně prochází strom nodů a spouští vybrané sestavy
		/// </summary>
		/// <param name="modulNoda"></param>
		private void spustSestavuRekurzivne(TreeNode modulNoda)
		{
            AvTreeViewSCudly strom = (AvTreeViewSCudly)this.Seznam;
			// Read on every call. A null or empty list becomes "all", which runs every visited
			// node whatever its text.
			string[] pristupneSestavy = AvTrace.Automat.Sestavy;

			if (pristupneSestavy == null || pristupneSestavy.Length == 0)
			{ 
				pristupneSestavy = new string[] {"all"};
			}
			bool vseKdyzPrazdny = (pristupneSestavy != null && pristupneSestavy.Length == 1 && pristupneSestavy[0].ToLower() == "all");
			// Children are visited before their parent is tested, e.g. for A with child A1, A1
			// runs before A.
			foreach (TreeNode sestavaNoda in modulNoda.Nodes)
			{

				if ( sestavaNoda.Nodes != null)
				{
					spustSestavuRekurzivne(sestavaNoda);

				}
				foreach (string s in pristupneSestavy) 
				{
					try 
					{
						// A node runs once for each configured name found inside its text. With
						// "all" the inner loop makes a single pass.
						if (sestavaNoda.Text.IndexOf(s) != -1 || vseKdyzPrazdny)
						{
							strom.TreeView.SelectedNode = sestavaNoda;
						
							// The pause and DoEvents let pending window messages from the
							// selection change be handled before the detail is read.
							System.Threading.Thread.Sleep(100);
							CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
							
							DetailReports detail = (DetailReports)this.Detail;
							detail.SpustAutomatickySestavu(lowLewel);
						}
					}
					catch (Exception ex) 
					{
						// A failing report is written to the automat log, and the walk goes on
						// with the next name and node.
						AvTrace.WriteToAutomatLog("Chyba", "sestava" + ex.ToString());
					}
				}
			}

		}



		/// <summary>
		/// Removes rows without IDproc that no row names as idParent. Example: rows 1 and 2 have no
		/// IDproc and row 3 has idParent 2, so row 1 goes while 2 and 3 stay. Only one pass is
		/// made, so a group whose only children are removed here is kept.
		/// </summary>
		private void sez_AfterLoadTable(ref System.Data.DataTable tabulka)
		{
			if (tabulka != null)
			{
				// Rows are collected first and removed after the loop, because changing Rows while
				// enumerating it throws. The array is sized to the row count, so unused slots stay
				// null and are skipped below.
				System.Data.DataRow[] polePodrizenych = new System.Data.DataRow[tabulka.Rows.Count];
				int index = 0;
				foreach (DataRow dr in tabulka.Rows)
				{
					if (dr["IDproc"] == DBNull.Value)
					{
						string cislo = dr["id"].ToString();
						bool bylo = false;
						foreach (DataRow drV in tabulka.Rows)
						{
							if (drV["idParent"] != DBNull.Value)
							{
								if (cislo == drV["idParent"].ToString())
								{
									bylo = true;
									break;
								}
							}
						}
						if (!bylo)
						{
							polePodrizenych[index] = dr;
							index++;
						}
					}
				}

				for (int i = 0; i < polePodrizenych.Length; i++)
				{
					if (polePodrizenych[i] != null)
						tabulka.Rows.Remove(polePodrizenych[i]);
				}
			}
		}
	
	}
}
