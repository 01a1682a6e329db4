/*
 * Hands a DataTable, a sestava string and an ok flag for session sId to
 * cUcetVyberSingl.SaveSelectedUcet. The call goes through CallProcedure.Invoke when
 * AvTrace.OnlyOneProxy is set, and through a new direct instance otherwise.
 */
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
    public class cUcetVyberSingl_Proxy
    {
        public static void SaveSelectedUcet(DBGuid sId, DataTable tmpDataTable, string sestava, bool ok)
        {
            if (AvTrace.OnlyOneProxy)
            {
                CallProcedure.Invoke(typeof(cUcetVyberSingl), "SaveSelectedUcet", new object[] { sId, tmpDataTable, sestava, ok });
            }
            else
            {
                cUcetVyberSingl ucetVyberSingl = new cUcetVyberSingl();
                ucetVyberSingl.SaveSelectedUcet(sId, tmpDataTable, sestava, ok);
            }
        }
    }
}
