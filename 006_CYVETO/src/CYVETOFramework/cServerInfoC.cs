using System;
using System.Data;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Údaje o paměti a systému procesu, ve kterém běží (server "S" nebo klient "C").
	/// </summary>
	public static class cServerInfoC
	{
		/// <summary>
		/// Vrátí volnou paměť RAM počítače.
		/// </summary>
		public static string GetMemoryRAMStatic()
		{
			return cServerInfo.getMemoryRAMStatic(Environment.MachineName);
		}

		/// <summary>
		/// Vrátí paměť spravovanou garbage collectorem.
		/// </summary>
		public static string GetMemoryGCGetTotalMemoryStatic()
		{
			return (GC.GetTotalMemory(false) / (1024 * 1024)).ToString() + "MB";
		}

		/// <summary>
		/// Vrátí tabulku údajů o systému (sloupce strana, nazev, hodnota).
		/// </summary>
		/// <param name="strana">"S" pro server, "C" pro klienta.</param>
		public static DataTable GetSystemInfo(string strana)
		{
			DataTable dt = new DataTable("SystemInfo");
			dt.Columns.Add("strana", typeof(string));
			dt.Columns.Add("nazev", typeof(string));
			dt.Columns.Add("hodnota", typeof(string));
			dt.Rows.Add(strana, "Počítač", Environment.MachineName);
			dt.Rows.Add(strana, "Operační systém", Environment.OSVersion.ToString());
			dt.Rows.Add(strana, "Verze .NET", Environment.Version.ToString());
			dt.Rows.Add(strana, "Počet procesorů", Environment.ProcessorCount.ToString());
			dt.Rows.Add(strana, "Adresář aplikace", Enviroment.GetAppPath());
			dt.Rows.Add(strana, "Paměť procesu", (Environment.WorkingSet / (1024 * 1024)).ToString() + "MB");
			dt.Rows.Add(strana, "Paměť GC", GetMemoryGCGetTotalMemoryStatic());
			return dt;
		}
	}
}
