using System.Collections;
using System.Data;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.CYVETOFramework.ServerClasses
{
    /// <summary>
    /// Serverová část historie objektů: načtení všech změn objektu.
    /// </summary>
    [ServerSide(ServerMode.Server)]
    public class SmallHistoricObjectSingl : cBaseForSingl
    {
        public SmallHistoricObjectSingl()
        {
        }

        /// <summary>
        /// Načte historii změn objektu - z jeho tabulky historie (SQLObjectNameOfHistory),
        /// jinak z obecné tabulky historie podle jména objektu.
        /// </summary>
        [MethodSingl]
        public SmallHistoricItemCollection LoadHistory(SmallHistoricObject objekt)
        {
            DataTable dt;
            if (objekt.SQLObjectNameOfHistory.Length > 0)
            {
                dt = cBaseDataCommunication.VratTabulkuZSQL(objekt.ID, objekt.SQLObjectNameOfHistory, objekt.SessionId);
            }
            else
            {
                Hashtable para = new Hashtable();
                para.Add("object", objekt.SQLObjectNameForHistory);
                dt = cBaseDataCommunication.VratTabulkuZSQL(objekt.ID, "cHistoryGeneral", objekt.SessionId, null, para);
            }

            SmallHistoricItemCollection kolekce = new SmallHistoricItemCollection();
            foreach (DataRow dr in dt.Rows)
            {
                SmallHistoricItem item = objekt.CreateNewHistoricItem();
                item.NactiItemZDataRow(dr);
                kolekce.AddItem(item);
            }
            return kolekce;
        }
    }
}
