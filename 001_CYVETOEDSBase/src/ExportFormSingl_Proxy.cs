/*
 * Forwards a request for an SFX form to ExportFormSingl. When OnlyOneProxy is set, the call goes
 * through CallProcedure.Invoke by method name; otherwise a new local instance is called directly.
 */
namespace CYVETO.EDS.Base
{
	public class ExportFormSingl_Proxy
	{
        public static byte[] GetSFXForm(string dataFileName, byte[] dataFile, ProjektType projektType)
        {
            if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            {

                return (byte[])CYVETOFramework.CallProcedure.Invoke(typeof(ExportFormSingl), "GetSFXForm", dataFileName, dataFile, projektType);
            }
            ExportFormSingl temp = new ExportFormSingl();
			return temp.GetSFXForm(dataFileName, dataFile, projektType);
        }
	}
}
