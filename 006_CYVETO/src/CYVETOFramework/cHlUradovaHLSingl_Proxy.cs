/*
 * Passes DeleteHotline with its cHlUradovaHL object and uid string to cHlUradovaHLSingl. It goes
 * by name through CallProcedure.Invoke when AvTrace.OnlyOneProxy is set, or by a direct call on a
 * new instance otherwise; nothing is returned.
 */
using System;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
    public class cHlUradovaHLSingl_Proxy
    {
        public static void DeleteHotline(cHlUradovaHL _cHlUradovaHL,String uid)
        {
            if (AvTrace.OnlyOneProxy)
            {
                CallProcedure.Invoke(typeof(cHlUradovaHLSingl), "DeleteHotline", new object[] { _cHlUradovaHL,uid });
            }
            else
            {
                cHlUradovaHLSingl singl = new cHlUradovaHLSingl();
                singl.DeleteHotline(_cHlUradovaHL,uid);
            }
        }
    }
}
