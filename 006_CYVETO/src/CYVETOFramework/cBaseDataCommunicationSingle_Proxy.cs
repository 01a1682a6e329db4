/*
 * Forwards load, save, table-save, delete and DBF-read calls to cBaseDataCommunicationSingle.
 * AvTrace.OnlyOneProxy picks, per call, between CallProcedure.Invoke and a direct call on a new
 * instance. On both routes the ILoadSave object is handed to the target as an argument, and
 * results are cast to the declared type.
 */
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	
	public class cBaseDataCommunicationSingle_Proxy
	{
		/// <summary>
		/// Returns whatever object the target returns, cast to ILoadSave, rather than obLoad
		/// itself.
		/// </summary>
		public static ILoadSave Load(ILoadSave obLoad, string Guid)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (ILoadSave) CallProcedure.Invoke(typeof(cBaseDataCommunicationSingle), "Load", new object[]{obLoad, Guid}) ;
			}
			else
			{
				cBaseDataCommunicationSingle tmp = new cBaseDataCommunicationSingle();
				return (ILoadSave) tmp.Load(obLoad, Guid);
			}
		}
		/// <summary>
		/// The string from the target is passed through, and a null result survives the cast.
		/// </summary>
		public static string Save(ILoadSave obSave)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (string) CallProcedure.Invoke(typeof(cBaseDataCommunicationSingle), "Save", new object[]{obSave}) ;
			}
			else
			{
				cBaseDataCommunicationSingle tmp = new cBaseDataCommunicationSingle();
				return (string) tmp.Save(obSave);
			}
		}
		public static void UlozDataZTabulky(CYVETO.CYVETOFramework.ILoadSave obSave, System.Data.DataTable tabulka)
		{
			if (AvTrace.OnlyOneProxy)
			{
				CallProcedure.Invoke(typeof(cBaseDataCommunicationSingle), "UlozDataZTabulky", new object[]{obSave, tabulka}) ;
			}
			else
			{
				cBaseDataCommunicationSingle tmp = new cBaseDataCommunicationSingle();
				tmp.UlozDataZTabulky(obSave, tabulka);
			}
		}
		public static void Delete(ILoadSave obSave)
		{
			if (AvTrace.OnlyOneProxy)
			{
				CallProcedure.Invoke(typeof(cBaseDataCommunicationSingle), "Delete", new object[]{obSave}) ;
			}
			else
			{
				cBaseDataCommunicationSingle tmp = new cBaseDataCommunicationSingle();
				tmp.Delete(obSave);
			}
		}
		public static void HardDelete(ILoadSave obSave)
		{
			if (AvTrace.OnlyOneProxy)
			{
				CallProcedure.Invoke(typeof(cBaseDataCommunicationSingle), "HardDelete", new object[]{obSave}) ;
			}
			else
			{
				cBaseDataCommunicationSingle tmp = new cBaseDataCommunicationSingle();
				tmp.HardDelete(obSave);
			}
		}
		/// <summary>
		/// Both strings are forwarded unchanged in parameter order, DBFFileName first and sloupce
		/// second, and the resulting DataTable is cast as is.
		/// </summary>
		public static System.Data.DataTable VratTabulkuZDBFNaServeru(string DBFFileName, string sloupce)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (System.Data.DataTable) CallProcedure.Invoke(typeof(cBaseDataCommunicationSingle), "VratTabulkuZDBFNaServeru", new object[]{DBFFileName, sloupce}) ;
			}
			else
			{
				cBaseDataCommunicationSingle tmp = new cBaseDataCommunicationSingle();
				return (System.Data.DataTable) tmp.VratTabulkuZDBFNaServeru(DBFFileName, sloupce);
			}
		}
	}
}
