using System;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Attribute;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Web;

using CYVETO.Sys;
using CYVETO.CYVETOFramework.CYVETODataProviders;


namespace CYVETO.CYVETOFramework
{	
	/// <summary>
	/// Each MethodSingl method here only forwards to the passed object. The actual work is in its
	/// Server* methods.
	/// </summary>
	[ServerSide(ServerMode.Session)]
	public class cBaseDataCommunicationSingle : cBaseForSingl
	{
		public cBaseDataCommunicationSingle()
		{
		}

		[MethodSingl]
		public ILoadSave Load(ILoadSave obLoad,string Guid)
		{
			obLoad.ServerLoad(Guid);
			// The same instance that came in is returned, now filled by ServerLoad.
			return obLoad;
		}
		[MethodSingl]
		public string Save(ILoadSave obSave)
		{
			obSave.ServerSave();
			// ID is read after ServerSave, so it is the value the object holds once the save is
			// done.
			return obSave.ID;
		}

		[MethodSingl]
		public void UlozDataZTabulky(ILoadSave obSave,DataTable tabulka)
		{
			obSave.ServerUlozDataZTabulky(tabulka);
		}
		[MethodSingl]
		public void Delete(ILoadSave obSave)
		{
			// Delete and HardDelete both take the id from the object itself, not from a separate
			// argument.
			obSave.ServerDelete(obSave.ID);
		}
		[MethodSingl]
		public void HardDelete(ILoadSave obSave)
		{
			obSave.ServerHardDelete(obSave.ID);
		}

		/// <summary>
		/// Metoda obsluhuje funkci nacitani dbf souboru 
		/// a nactenou tabulku ulozi do parametru (*.dbf), kterou poslu klientovi. Pouziti jen pro kratke 
		/// dbf soubory, zatížit server delsi praci s dbf soubory...
		/// </summary>
		/// <param name="DBFFileName">URL na dbf soubor v niem cte</param>
		/// <param name="sloupce">sloupce pro zobrazeni z dbf v SQL za SELECT; null pro *;  abp "jmeno,cislo,popis"</param>
		/// <returns>Tabulka z dbf souboru</returns>
		[MethodSingl]
		public DataTable VratTabulkuZDBFNaServeru(string DBFFileName, string sloupce)
		{
			return cBaseDataCommunication.VratTabulkuZDBF(DBFFileName, sloupce);
		}
	}
}
