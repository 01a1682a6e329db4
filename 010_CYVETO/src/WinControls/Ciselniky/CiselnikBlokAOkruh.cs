/*
 * A lookup control over the "cROBlokAOkruhDD" source that shows block-and-circuit codes with their
 * descriptions, keyed by the id column. Setting CUcel_id narrows the list to one purpose, changes
 * the cache version for that source and reloads at once. The derived class instead requests the
 * mode without a purpose at construction. VyberPrioritZroj preselects the priority row.
 */
using System.Collections;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using System.ComponentModel;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikBlokAOkruh : AvCiselnik, AvICiselnik
    {
        private System.ComponentModel.Container components = null;
        private string cUcel_id;
        public string CUcel_id
        {
            set 
            {
                cUcel_id = value;
                Hashtable prm = new Hashtable();
                if (cUcel_id != null)
                {
                    prm.Add("cUcel_id", cUcel_id);
                    this.AdditionalParms = prm;
                }
                CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("cROBlokAOkruhDD");
                NactiRucneData();
            }
        }

        /// <summary>
        /// Replaces AdditionalParms with a single sUcelem = 0 entry, dropping any cUcel_id set
        /// earlier.
        /// </summary>
        public void NastavRezimBezUcelu()
        {
            Hashtable prm = new Hashtable();
            prm.Add("sUcelem", 0);
            this.AdditionalParms = prm;
        }


        
        public CiselnikBlokAOkruh()
        {
            KeyField = "id";
            DisplayField = "kod";
            DetailField = "popis";
            
            AddPopupColumn("kod", "Kód bloku a okruhu", 30);
            AddPopupColumn("popis", "Popis", 80);
            this.IDProCache = "_kodyBlokOkruh";
            Init("cROBlokAOkruhDD");
            
        }

        /// <summary>
        /// Sets Key to the id of the first row whose priorita is "1". It scans the whole table
        /// behind CurrentDataView, not only the rows passing the view's filter; with no data or no
        /// such row, Key is left unchanged.
        /// </summary>
        public void VyberPrioritZroj()
        {
            DataTable dt =null;
            if (this.CurrentDataView != null)
            {
                dt =this.CurrentDataView.Table;
            }
            if (dt != null)
            {
                foreach (DataRow dr  in dt.Rows)
                {
                    if (dr["priorita"].ToString() =="1")
                    {
                        this.Key =dr["id"].ToString();
                        return;
                    }
                }
            }
        }
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
        	this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
            	if(components != null)
            	{
            		components.Dispose();
            	}
            }
            base.Dispose(disposing);
        }
    }

    public class CiselnikBlokAOkruhBezUcelu : CiselnikBlokAOkruh
    {
        public CiselnikBlokAOkruhBezUcelu()
        {
            NastavRezimBezUcelu();
        }
    }
}
