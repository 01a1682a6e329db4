using System;
using System.Data;

using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.CYVETOFramework.Security;

namespace CYVETO.CYVETOFramework
{
	public class Utils
	{
		/// <summary>
		/// Vrátí Id modulu podle jeho kódu.
		/// </summary>
		/// <param name="kodModulu"></param>
		/// <returns></returns>
		public static string VratIdModulu(string kodModulu, DBGuid sId)
		{
			string idModulu = null;
			// Single quotes are doubled so the code stays inside the SQL literal; for example, O'B
			// becomes 'O''B'. A null code is searched as empty. Returns the first row's id, or
			// null when nothing matches.
			System.Data.DataTable dtModuly = cBaseDataCommunication.VratTabulkuZSQL(
				"cModul",
                sId,
				"kodModulu='" + (kodModulu ?? "").Replace("'", "''") + "'");
			if (dtModuly.Rows.Count > 0)
			{
				idModulu = dtModuly.Rows[0]["id"].ToString();
			}
			return idModulu;
		}

		/// <summary>
		/// Dekomprimuje zip
		/// </summary>
		/// <param name="cestaKZipu"></param>
		/// <param name="destinationPath"></param>
		public static void DecompressHF(string cestaKZipu, string destinationPath)
		{
			// Uses the same password as CompressHF, so archives made there open here. Existing
			// files are overwritten.
			Compression.ZipDecompress(null, false, cestaKZipu, destinationPath,
				"ZIP_PASSWORD_PLACEHOLDER", false, Compression.PrepsatSouborEnum.Ano);
		}

		/// <summary>
		/// Komprimuje zip.
		/// </summary>
		/// <param name="cestaKAdresari"></param>
		/// <param name="destinationPath"></param>
		/// <param name="oriznoutCestu"></param>
		public static void CompressHF(string cestaKAdresari, 
			string destinationPath,
			Compression.OriznoutCestuEnum oriznoutCestu)
		{
			Compression.DirectoryCompress(
				null,
				cestaKAdresari,
				destinationPath,
				false,
				oriznoutCestu,
				"ZIP_PASSWORD_PLACEHOLDER");
		}
	}
}
