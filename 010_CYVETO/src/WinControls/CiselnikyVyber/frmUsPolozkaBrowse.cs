/*
 * Reuses the card picker with its own database object and parameter set. It accepts only rows
 * whose imgIndex is 7 and returns their id through Key. The base constructor already calls the
 * overridden getDbObjectName, updateAdditionalParms, sync handler and OK handler, so they apply
 * from the first load.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;
namespace CYVETO.WinControls.CiselnikyVyber
{
    public class frmUsPolozkaBrowse : frmUsKartaBrowse
    {
        private string key;

        protected override string getDbObjectName()
        {
            return "cUsPolozkaTree";
        }

        public frmUsPolozkaBrowse()
            : base(null)
        {
            btnOK.Enabled = false;
        }

        protected override void updateAdditionalParms()
        {
            avTreeViewSCudly.ObjektProLoad.AdditionalParms["tree"] = 1;
        }

        /// <summary>
        /// Reads imgIndex from the current data row rather than the node, and skips the base's
        /// AfterValueChange and menu updates.
        /// </summary>
        protected override void avTreeViewSCudly_SynchronizeEvent(string uid, DataRow dr)
        {
            int imgIndex = (int)avTreeViewSCudly.TreeView.CurrentDataRow["imgIndex"];
            btnOK.Enabled = imgIndex == 7;
        }

        /// <summary>
        /// Index to object name: 9 gives cUsPolozka, 3 gives cUsCleneniSklad, 1 gives cUsSklad, and
        /// 0 or a negative index gives an empty string.
        /// </summary>
        public static string ImageIndexToObjectName(int index)
        {
            string result = "";
            if (index > 6)
                result = "cUsPolozka";
            else if (index > 1)
                result = "cUsCleneniSklad";
            else if (index == 1)
                result = "cUsSklad";
            return result;
        }

        public string Key
        {
            get
            {
                return key;
            }
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            key = avTreeViewSCudly.TreeView.CurrentDataRow["id"].ToString();
            this.Thisform.Close();
        }
    }
}
