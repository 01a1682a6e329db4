/*
 * String option store over IsHash that converts to and from a two-column DataTable with klic and
 * hodnota.
 */
using System;
using System.Data;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Shrnutí pro cOptions.
	/// </summary>
	public class cOptions : IsHash
	{
		public void AddOption(String klic, String hodnota)
		{
			// Removing first lets a repeated key overwrite the old value instead of making Add
			// throw.
			if ( ContainsKey(klic) )
				Remove(klic);
			Add(klic, hodnota);
		}

		public String GetOption(String klic)
		{
			if (ContainsKey(klic) )
				return this[klic].ToString();
			else
				return null;
		}

		public DataTable VratDT()
		{
			DataTable dt = new DataTable("Options");
			dt.Columns.Add("klic");
			dt.Columns.Add("hodnota");

			DataRow dr;
			foreach (System.Collections.DictionaryEntry de in this)
			{
				dr = dt.NewRow();
				dr["klic"] = de.Key;
				dr["hodnota"] = de.Value;
				dt.Rows.Add(dr);
			}
			return dt;
		}

		public void ZpracujDT(DataTable dt)
		{
			// A DBNull cell becomes an empty string through ToString.
			foreach (DataRow dr in dt.Rows)
			{
				AddOption(dr["klic"].ToString(), dr["hodnota"].ToString());
			}
		}
	}
}
