/*
 * Declares a class with only a public parameterless constructor; it holds no state and forwards no
 * calls.
 */
using CYVETO.CYVETOFramework.Data;
using CYVETO.Sys.Data;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Base
{
	public class cIsprofinCommunicationSingle_Proxy 
	{
		#region public cIsprofinCommunicationSingle_Proxy()
		public cIsprofinCommunicationSingle_Proxy()
		{
		}
		#endregion public cIsprofinCommunicationSingle_Proxy()
	}
}
