/*
 * Looks up an ID string for a decimal sazba through cSazbaDPHSingl. It uses CallProcedure.Invoke
 * when AvTrace.OnlyOneProxy is true and a new direct instance otherwise. The decimal is boxed into
 * the argument array.
 */
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
    public class cSazbaDPHSingl_Proxy
    {
        public static string VratIDSazbyZCisla(decimal sazba, DBGuid sId)
        {
            if (AvTrace.OnlyOneProxy)
            {
                return (string)(CallProcedure.Invoke(typeof(cSazbaDPHSingl), "VratIDSazbyZCisla", new object[] { sazba, sId }));
            }
            else
            {
                cSazbaDPHSingl singl = new cSazbaDPHSingl();
                return singl.VratIDSazbyZCisla(sazba,sId);
            }
        }
    }
}
