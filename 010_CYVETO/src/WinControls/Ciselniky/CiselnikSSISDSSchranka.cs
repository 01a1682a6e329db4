/*
 * A lookup control over the "cSSISDSSchranka" source that shows each entry's name and description
 * in its popup, keyed by id.
 */
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using System.ComponentModel;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikSSISDSSchranka : AvCiselnik, AvICiselnik
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Init is called last, after the key, display fields, popup columns and cache ID are set.
        /// </summary>
        public CiselnikSSISDSSchranka()
        {
            KeyField = "id";
            DisplayWidth = 100;
            DisplayField = "nazev";
            DetailField = "popis";
            
            AddPopupColumn("nazev", "Název", 80);
            AddPopupColumn("popis", "Popis", 80);
            IDProCache = "cSSISDSSchranka";
            Init("cSSISDSSchranka");
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
        	this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
