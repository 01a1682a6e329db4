using System;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Cteni dat EDS z databaze (prikaz dsp_&lt;objekt&gt;_select, pripadne databazova funkce &lt;objekt&gt;)
	/// s podminkou where a parametry zadanymi jako dvojice { jmeno, hodnota }.
	/// </summary>
	public class IsDataComunication
	{
		#region GetTable
		/// <summary>
		/// Prvni tabulka vysledku objektu objectName bez podminky.
		/// </summary>
		public static DataTable GetTable(string objectName, DBGuid sessionId)
		{
			return GetTable(objectName, sessionId, null, null);
		}

		/// <summary>
		/// Prvni tabulka vysledku objektu objectName s podminkou where (text SQL).
		/// </summary>
		public static DataTable GetTable(string objectName, DBGuid sessionId, string where)
		{
			return GetTable(objectName, sessionId, where, null);
		}

		/// <summary>
		/// Prvni tabulka vysledku objektu objectName s parametry { jmeno, hodnota }.
		/// </summary>
		public static DataTable GetTable(string objectName, DBGuid sessionId, object[,] parametry)
		{
			return GetTable(objectName, sessionId, null, parametry);
		}

		/// <summary>
		/// Prvni tabulka vysledku objektu objectName s podminkou where (text SQL) a parametry { jmeno, hodnota }.
		/// </summary>
		public static DataTable GetTable(string objectName, DBGuid sessionId, string where, object[,] parametry)
		{
			return CYVETODataCommunication.GetDataTableFromDataStore(objectName, sessionId, null, where, vratParametry(parametry));
		}
		#endregion

		#region GetDataSet
		/// <summary>
		/// Cely vysledek (vsechny tabulky) objektu objectName s parametry { jmeno, hodnota }.
		/// </summary>
		public static DataSet GetDataSet(string objectName, DBGuid sessionId, object[,] parametry)
		{
			return CYVETODataCommunication.GetDataSetFromDataStore(objectName, sessionId, null, null, vratParametry(parametry));
		}
		#endregion

		/// <summary>
		/// Dvojice { jmeno, hodnota } jako parametry pozadavku; null pro zadne parametry.
		/// </summary>
		private static CYVETODataCommunication.CYVETODataProviderParameters vratParametry(object[,] parametry)
		{
			if (parametry == null || parametry.GetLength(0) == 0)
				return null;
			CYVETODataCommunication.CYVETODataProviderParameters ret = new CYVETODataCommunication.CYVETODataProviderParameters();
			for (int i = 0; i < parametry.GetLength(0); i++)
			{
				ret[parametry[i, 0].ToString()] = parametry[i, 1] ?? DBNull.Value;
			}
			return ret;
		}
	}
}
