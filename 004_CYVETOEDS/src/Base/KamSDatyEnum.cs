/*
 * Neurceno is -1, so Databaze, Soubor and Webservice implicitly take 0, 1 and 2.
 */
using System.Xml.Serialization;

namespace CYVETO.EDS.Base
{
	public enum KamSDatyEnum
	{
		Neurceno = -1,
		Databaze,
		Soubor,
		Webservice
	}


}//namespace
