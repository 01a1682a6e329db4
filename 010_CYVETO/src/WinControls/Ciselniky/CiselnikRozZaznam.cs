/*
 * Configures an AvCiselnik lookup keyed on id that shows cisloDokladu with popis as detail, loaded
 * from "cCiselnikRozZaznam" and cached as "cRozZaznam". FiltrujPodleStredisek narrows the rows
 * already loaded by setting the current view's RowFilter. It combines the base filter, an extra
 * caller filter and one or two cStredisko_id values. Parameter OORO_PKCDCR can widen each value to
 * the node centre that GetUzloveStrediskoFromStredisko returns for it. The constructor catches
 * nothing, so a failing Init reaches the caller.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikRozZaznam : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
    {
        /// <summary>
        /// Provede filtraci hodnot v číselníku podle přirazeného střediska u provozního útvaru dokladů
        /// střediskové filtrace označeného parametrem OORO_PKCDCR
        /// </summary>

        public void FiltrujPodleStredisek(string cStredisko_MD, string cStredisko_D, string addPKRowFilter)
        {
           // A disabled control keeps its current row filter untouched.
           if (this.Enabled)
            {
           
                string uzlove_MD = null, uzlove_D = null;
                CYVETO.CYVETOFramework.cParametr par = new CYVETO.CYVETOFramework.cParametr(CYVETO.CYVETOFramework.Session.Current.ID);
                // The parameter is loaded on every call. Its Hodnota text decides, through
                // Convert.ToBoolean, whether node centres are offered; text other than True or
                // False (any case) throws.
                par = (CYVETO.CYVETOFramework.cParametr)par.ClientLoad("OORO_PKCDCR");
                // The filter is rebuilt from the base filter on each call rather than added to the
                // view's current one, so repeated calls do not stack. " 1=1 " stands in when the
                // base filter is empty, so the later " and " clauses always follow a condition.
                string prfilt = this.VratRowFilter();
                if (string.IsNullOrEmpty(prfilt)) { prfilt = " 1=1 "; }
                // addPKRowFilter is appended as is, so it must begin with its own connective such
                // as " and ".
                if (!string.IsNullOrEmpty(addPKRowFilter)) { prfilt += addPKRowFilter; };

                if (!string.IsNullOrEmpty(cStredisko_MD) && string.IsNullOrEmpty(cStredisko_D))
                {         
                    //jen MD  
                    prfilt = prfilt + " and (cStredisko_id = '" + cStredisko_MD + "'";
                    if (Convert.ToBoolean(par.Hodnota.ToString()))
                    {                                                  
                        Hashtable htpomMD = new Hashtable();
                        htpomMD.Add("cStredisko_id", cStredisko_MD);
                        DataTable dtpomMD = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL("GetUzloveStrediskoFromStredisko", CYVETO.CYVETOFramework.Session.Current.ID, null, htpomMD);
                        // The node centre is used only when exactly one row comes back. Otherwise
                        // uzlove_MD stays null and concatenates as empty text, giving
                        // cStredisko_id = '' in the clause.
                        if (dtpomMD.Rows.Count == 1)
                        {
                            uzlove_MD = dtpomMD.Rows[0]["cStredisko_id"].ToString();
                        }
                        // Example: MD centre "A" with node "N" gives " 1=1  and (cStredisko_id =
                        // 'A' or (cStredisko_id = 'N' and nabizetPodrStred = 1))". Rows of the
                        // node therefore count only when they are flagged nabizetPodrStred.
                        prfilt = prfilt + " or (cStredisko_id = '" + uzlove_MD + "' and nabizetPodrStred = 1)";
                    }
                    prfilt += ")";
                }

                if (string.IsNullOrEmpty(cStredisko_MD) && !string.IsNullOrEmpty(cStredisko_D))
                {
                    //jen D
                    prfilt = prfilt + " and (cStredisko_id = '" + cStredisko_D + "'";
                    if (Convert.ToBoolean(par.Hodnota.ToString()))
                    {
                        Hashtable htpomD = new Hashtable();
                        htpomD.Add("cStredisko_id", cStredisko_D);
                        DataTable dtpomD = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL("GetUzloveStrediskoFromStredisko", CYVETO.CYVETOFramework.Session.Current.ID, null, htpomD);
                        if (dtpomD.Rows.Count == 1)
                        {
                            uzlove_D = dtpomD.Rows[0]["cStredisko_id"].ToString();
                        }
                        prfilt = prfilt + " or (cStredisko_id = '" + uzlove_D + "' and nabizetPodrStred = 1)";
                    }
                    prfilt += ")";
                }

                // With both centres given, a row matches either one; with the parameter on, each
                // centre also admits its own flagged node rows. When both are empty, no centre
                // clause is added at all.
                if (!string.IsNullOrEmpty(cStredisko_MD) && !string.IsNullOrEmpty(cStredisko_D))
                {
                    if (Convert.ToBoolean(par.Hodnota.ToString()))
                    {
                        //obě
                        Hashtable htpomMD = new Hashtable();
                        htpomMD.Add("cStredisko_id", cStredisko_MD);
                        DataTable dtpomMD = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL("GetUzloveStrediskoFromStredisko", CYVETO.CYVETOFramework.Session.Current.ID, null, htpomMD);
                        if (dtpomMD.Rows.Count == 1)
                        {
                            uzlove_MD = dtpomMD.Rows[0]["cStredisko_id"].ToString();
                        }
                        htpomMD.Clear();

                        htpomMD.Add("cStredisko_id", cStredisko_D);
                        dtpomMD.Clear();
                        dtpomMD = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL("GetUzloveStrediskoFromStredisko", CYVETO.CYVETOFramework.Session.Current.ID, null, htpomMD);
                        if (dtpomMD.Rows.Count == 1)
                        {
                            uzlove_D = dtpomMD.Rows[0]["cStredisko_id"].ToString();
                        }
                        prfilt = prfilt + " and ( (cStredisko_id ='" + cStredisko_MD + "' or (cStredisko_id = '" + uzlove_MD + "' and nabizetPodrStred = 1)) or (cStredisko_id ='" + cStredisko_D + "' or (cStredisko_id = '" + uzlove_D + "' and nabizetPodrStred = 1)) )";

                    }
                    else
                    {
                        prfilt = prfilt + " and (cStredisko_id ='" + cStredisko_MD + "' or cStredisko_id ='" + cStredisko_D + "')";
                    }
                }

                // This filters the rows already held in the view; nothing is reloaded.
                this.CurrentDataView.RowFilter = prfilt;
            }
		}
         

		/// <summary> 
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components;

        public CiselnikRozZaznam()
		{
			InitializeComponent();
			this.KeyField = "id";
            this.DisplayField = "cisloDokladu";
            this.DetailField = "popis";
            IDProCache = "cRozZaznam";
		
            this.AddPopupColumn("cisloDokladu", "Číslo", 2);
            this.AddPopupColumn("popis", "Popis", 150);
						
			Init("cCiselnikRozZaznam");
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }		

    }
}
