using System;
using System.Data;
using CYVETO.WinControls.CiselnikyVyber;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Výběr umístění skladu ze stromu umístění (cUsCiselnikUmisteni se stromem); výsledek je v CUsUmisteni_id.
	/// </summary>
	public class frmUsUmisteniBrowse : frmUsKartaBrowse
	{
		private string cUsUmisteni_id = "";

		public frmUsUmisteniBrowse(string cUsSklad_id)
			: base(cUsSklad_id, JakyKartyVracetEnum.Vsechny)
		{
			NadpisNadForm = "Výběr umístění";
		}

		protected override string getDbObjectName()
		{
			return "cUsCiselnikUmisteni";
		}

		protected override void updateAdditionalParms()
		{
			avTreeViewSCudly.ObjektProLoad.AdditionalParms["strom"] = true;
		}

		protected override void avTreeViewSCudly_SynchronizeEvent(string uid, DataRow dr)
		{
			btnOK.Enabled = dr != null;
		}

		/// <summary>
		/// Vybrané umístění; prázdný řetězec, když nebylo nic vybráno.
		/// </summary>
		public string CUsUmisteni_id
		{
			get { return cUsUmisteni_id; }
		}

		protected override void btnOK_Click(object sender, EventArgs e)
		{
			DataRow dr = avTreeViewSCudly.TreeView.CurrentDataRow;
			if (dr != null)
			{
				cUsUmisteni_id = dr["id"].ToString();
			}
			this.Thisform.Close();
		}
	}
}
