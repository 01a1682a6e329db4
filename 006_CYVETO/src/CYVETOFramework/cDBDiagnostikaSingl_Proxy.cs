/*
 * Exposes two calls on cDBDiagnostikaSingl. Each goes through CallProcedure.Invoke when
 * AvTrace.OnlyOneProxy is true, and otherwise to a new cDBDiagnostikaSingl instance called
 * directly.
 */
using System.Data;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
    public class cDBDiagnostikaSingl_Proxy
    {
        public static bool ProbihaPregenerovani(DBGuid sId)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // The bool cast unboxes the returned object, so the target's result must be a
                // boxed bool.
                return (bool)(CallProcedure.Invoke(typeof(cDBDiagnostikaSingl), "ProbihaPregenerovani", new object[] { sId }));
            }
            else
            {
                cDBDiagnostikaSingl singl = new cDBDiagnostikaSingl();
                return singl.ProbihaPregenerovani(sId);
            }
        }

        public static DataTable VratTabulkuDBDiagnostiky(DBGuid sId, bool pregenerovat, bool negenerAuto)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // The two flags are boxed into the array after sId in parameter order, for example
                // {sId, true, false}.
                return (DataTable)(CallProcedure.Invoke(typeof(cDBDiagnostikaSingl), "VratTabulkuDBDiagnostiky", new object[] { sId, pregenerovat, negenerAuto }));
            }
            else
            {
                cDBDiagnostikaSingl singl = new cDBDiagnostikaSingl();
                return singl.VratTabulkuDBDiagnostiky(sId, pregenerovat, negenerAuto);
            }
        }
    }
}
