// Stand-in for the ELO document-management server (DMS) itself: the archive the client checks
// records in to and reads them back from, kept in memory for the running process.
using System;
using System.Collections.Generic;

namespace CYVETO.DMS
{
	/// <summary>
	/// Archiv DMS (záznamy podle ID).
	/// </summary>
	public static class EloArchiv
	{
		private static readonly Dictionary<string, BaseDocContainer> zaznamy = new Dictionary<string, BaseDocContainer>();

		/// <summary>
		/// Uloží záznam; záznam bez ID dostane nové ID.
		/// </summary>
		public static string Uloz(BaseDocContainer zaznam)
		{
			lock (zaznamy)
			{
				if (String.IsNullOrEmpty(zaznam.DmsID))
					zaznam.DmsID = Guid.NewGuid().ToString();
				zaznamy[zaznam.DmsID] = zaznam;
				return zaznam.DmsID;
			}
		}

		/// <summary>
		/// Záznam podle ID nebo null.
		/// </summary>
		public static BaseDocContainer Najdi(string dmsID)
		{
			lock (zaznamy)
			{
				BaseDocContainer ret;
				if (dmsID != null && zaznamy.TryGetValue(dmsID, out ret))
					return ret;
				return null;
			}
		}
	}
}
