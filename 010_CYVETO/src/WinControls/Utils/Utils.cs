using CYVETO.CYVETOFramework.Security;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Utils;
using CYVETO.XAMLControls.Utils;
using System;
using System.Collections;
using System.Data;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Windows.Forms;

namespace CYVETO.WinControls.Utils
{
    /// <summary>
    /// Třída {Utils}.
    /// </summary>
    public  class Utils
    {
        // ====================
        /// <summary>
        /// DoEvents
        /// Při běhu s webovým rozhraním se DoEvents nepouští.
        /// </summary>
        public static void AvApplicationDoEvents()
        {
            // DoEvents is skipped entirely when running with the web interface.
            if (!HlavniTrida.Instance.BezimSWebovymRozhranim)
            {
                // DoEvents can let handlers change the cursor, so the current one is saved and
                // restored.
                System.Windows.Forms.Cursor currentCursor = System.Windows.Forms.Cursor.Current;
                try
                {
                    // Exceptions raised by handlers during DoEvents are swallowed and not
                    // reported.
                    System.Windows.Forms.Application.DoEvents();
                }
                catch
                {

                }
                finally
                {
                    System.Windows.Forms.Cursor.Current = currentCursor;
                }
            }
        }

        public static void AvApplicationEnableVisualStyles()
        {
            try
            {
                System.Windows.Forms.Application.EnableVisualStyles();
                // Any failure in enabling visual styles is ignored and startup continues.
                System.Windows.Forms.Application.DoEvents();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Zjištění, zde soucasny agenda je volána ve svem contextu nebo je volána NEadekvátním agendou
        /// </summary>
        /// <param name="IDpodAgendy">ID podagendy, jejíž spuštění se zjišťuje</param>
        /// <param name="hashPodAgendy">Obsah hashtabulky s názvy spuštěných agend</param>
        /// <returns>true - byla spuštěna adekvátní aplikací</returns>
        public static bool SpustenaPodAgenda(string IDpodAgendy, System.Collections.Hashtable hashPodAgendy)
        {
            // Returns true only if some key in the table, as a string, equals IDpodAgendy; an
            // empty table gives false.
            bool BylaSpustenaAdekvatnimAgendo = false;

            IDictionaryEnumerator enumer = hashPodAgendy.GetEnumerator();
            while (enumer.MoveNext())
            {
                // Only keys are compared, case-sensitively; values are ignored.
                if (IDpodAgendy == enumer.Key.ToString())
                {
                    BylaSpustenaAdekvatnimAgendo = true;
                    break;
                }
            }
            return BylaSpustenaAdekvatnimAgendo;
        }
        
        /// <summary>
        /// Vrací DataRow pro aktuální záznam na primární agendě, nebo null
        /// </summary>
        /// <param name="m_SeznamSCudly">Aktuální agenda</param>
        /// <param name="id">ID aktuálního řádku</param>
        /// <returns>DataRow pro aktuální záznam na primární agendě, nebo null</returns>
        public static DataRow GetCurrentDataRow(string id, ISeznamSCudlySeVsemaVlastnostma m_SeznamSCudly)
        {            
            DataRow dataRow = null;
            // Selects from a copy of the table, so the returned row belongs to the copy, not the
            // list's own table; a null id looks for id ''.
            System.Data.DataRow[] dataRowArray = ((ISeznamProMenu)m_SeznamSCudly).GetDataTable().Copy().Select("id='" + (id ?? string.Empty).Replace("'", "''") + "'");
            // With several matches, the first found is returned.
            if (dataRowArray.Length > 0)
                dataRow = dataRowArray[0];

            return dataRow;
        }
        /// <summary>
        /// Vyhodnotí práva s podmínkami pro oprávnění na úrovni toho uzlu, agendy, formuláře, controlu, 
        /// kde je Meotda volána.
        /// </summary>
        /// <param name="_conList">List práv s podmínkami. Sestaví se 
        /// jako <code>ConditionList _conList = new ConditionList($$$); 
        /// _conListoprOsList.AddCondition(ConditionList.EConditionType.eClen, "platnost", "value");
        /// _conList = new ConditionList(_conList); </code></param>
        /// <returns>V případě, že libovolné z práv pro SSWU oprOsSpr reference U vrací false, metoda vrací true. 
        /// V opačném případě false. </returns>
        public static bool PravaSPodminkama(ConditionList _conList)
        {
            // Passes straight to the framework security check; the result comes from it unchanged.
            return CYVETO.CYVETOFramework.Security.Utils.PravaSPodminkama(_conList);
        }
    }
}
