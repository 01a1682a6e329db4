/*
 * Static data-access helpers shared across the framework: one reads a local .dbf file through OLE
 * DB into a DataTable, and three overload families forward a named command, a session id, an
 * optional object uid, an optional where clause and optional extra parameters to
 * CYVETODataCommunication. Each family narrows by chaining: shorter overloads fill the missing
 * arguments with null or true until one full overload converts the Hashtable of extra parameters
 * and makes the single data-store call. The last method reads server date and number strings
 * through a proxy and repackages them as an array. No state is kept between calls apart from the
 * static fields.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Attribute;
using System.IO;


namespace CYVETO.CYVETOFramework
{	
	/// <summary>
	/// Abstract with a protected constructor and only static members, so callers such as
	/// cParametrySingl use it by class name, for example
	/// cBaseDataCommunication.VratTabulkuZSQL("cParametry", sId).
	/// </summary>
	public  abstract  class cBaseDataCommunication
	{
        #region cacheProFillEmpty cacheProFillEmpty
		/// <summary>
		/// cache pro zaznamenani typu pole
		/// </summary>
		internal static System.Collections.Hashtable cacheProFillEmpty;
        #endregion

        protected cBaseDataCommunication()
		{
		}	
		#region CloneGuid CloneGuid
		/// <summary>
		/// clonovaci guid
		/// </summary>
		public static DBGuid CloneGuid = "12DFD88E-8680-4B67-A157-FB5627D872AB";
		#endregion
		#region ZTickNaSec (int)
		/// <summary>
		/// Pocet ticku za sekundu
		/// </summary>
		public static int ZTickNaSec = 10000000;
			#endregion
		
		#region VratTabulkuZDBF(string DBFFileName)
		/// <summary>
		/// Metoda obsluhuje funkci nacitani dbf souboru 
		/// a nactenou tabulku ulozi do parametru (*.dbf), kterou poslu klientovi. Pouziti jen pro kratke 
		/// dbf soubory, zatížit server delsi praci s dbf soubory...
		/// </summary>
		/// <param name="DBFFileName">URL na dbf soubor v niem cte</param>
		/// <returns>Tabulka z databaze</returns>
		public static System.Data.DataTable VratTabulkuZDBF(string DBFFileName, string sloupce) 
		{	
			// The builder escapes the path, so characters such as ';' in it cannot break the
			// connection string; a null file name becomes an empty data source.
			OleDbConnectionStringBuilder connBuilder = new OleDbConnectionStringBuilder();
			connBuilder.Provider = "vfpoledb.1";
			connBuilder.DataSource = DBFFileName ?? String.Empty;
			string conn = connBuilder.ConnectionString;

			// A null column list selects every column; otherwise the text is placed verbatim after
			// SELECT, so it must be a comma-separated list of column names.
			if (sloupce == null)
				sloupce = "*";

			// The table name is the file name alone: for DBFFileName "C:\data\zbozi.dbf" and
			// sloupce null the query becomes "select * from zbozi"; with sloupce "jmeno,cislo" it
			// becomes "select jmeno,cislo from zbozi".
			string sql = "select "+sloupce+" from " + Path.GetFileNameWithoutExtension(DBFFileName);
			OleDbConnection cmsqlc = new OleDbConnection(conn);
			// The connection is opened before Fill, and Fill leaves an already-open connection
			// open, so the Close below is what releases it.
			cmsqlc.Open();
			OleDbCommand cmsqlcmd = new OleDbCommand(sql,cmsqlc);

            OleDbDataAdapter cmbsqlad = new OleDbDataAdapter(cmsqlcmd);
			DataSet cmdsql1 = new DataSet();
			cmbsqlad.Fill(cmdsql1);
			cmsqlc.Close();

			// Fill with a single select adds one table, so index 0 is that result.
			return cmdsql1.Tables[0];
		}

		#endregion		

		#region VratTabulkuZSQL(string nazevProcedury, DBGuid sId)
		/// <summary>
		/// Vrací tabulku databáze ze zadaného SQLserveru. Nutno pouzit jen v pripade, ze se urcitě jedna 
		/// o malou tabulku KolekceID.
		/// </summary>
		/// <param name="nazevProcedury">Zadaná procedura z SQLrade databáze</param>
		/// <param name="sId">SessionId</param>
		/// <returns>Tabulka z databaze</returns>
		public static System.Data.DataTable VratTabulkuZSQL(string nazevProcedury, DBGuid sId)
		{
			// Every overload of this name ends in the seven-argument version; arguments not given
			// here are passed as null, and the two flags default to true further down the chain.
			return VratTabulkuZSQL(null,nazevProcedury,sId,null,null);
		}

		public static System.Data.DataTable VratTabulkuZSQL(string nazevProcedury, DBGuid sId, string where)
		{
			return VratTabulkuZSQL(null,nazevProcedury,sId,where,null);
		}

		public static System.Data.DataTable VratTabulkuZSQL(string nazevProcedury, DBGuid sId, string where, System.Collections.Hashtable additionalParms)
		{
			return VratTabulkuZSQL(null,nazevProcedury,sId,where,additionalParms);
		}

		public static System.Data.DataTable VratTabulkuZSQL(string uid, string nazevProcedury, DBGuid sId)
		{
			return VratTabulkuZSQL(uid,nazevProcedury,sId,null,null);
		}

		public static System.Data.DataTable VratTabulkuZSQL(string uid, string nazevProcedury, DBGuid sId, string where)
		{
			return VratTabulkuZSQL(uid,nazevProcedury,sId,where,null);
		}

		public static System.Data.DataTable VratTabulkuZSQL(string uid, string nazevProcedury, DBGuid sId, string where, System.Collections.Hashtable additionalParms) {
			return VratTabulkuZSQL(uid, nazevProcedury, sId, where, additionalParms, true);
		}

		public static System.Data.DataTable VratTabulkuZSQL(string uid, string nazevProcedury, DBGuid sId, string where, System.Collections.Hashtable additionalParms, bool permanentConnection) {
			return VratTabulkuZSQL(uid, nazevProcedury, sId, where, additionalParms, permanentConnection, true);
		}

		/// <summary>
		/// The Hashtable of extra parameters is converted to CYVETODataProviderParameters, and the
		/// command, session, uid and where clause are forwarded unchanged to
		/// GetDataTableFromDataStore, whose table is returned directly.
		/// </summary>
		public static System.Data.DataTable VratTabulkuZSQL(string uid, string nazevProcedury, DBGuid sId, string where, System.Collections.Hashtable additionalParms, bool permanentConnection, bool zpracovatPoCastech) {
			string command = nazevProcedury;
			DBGuid sessionId = sId;
			string uidOfObject = uid;
			string whereClause = where;
			CYVETODataCommunication.CYVETODataProviderParameters 
				parameters = CYVETODataCommunication.GetCYVETODataProviderParametersFromHashTable(additionalParms);

			return CYVETODataCommunication.GetDataTableFromDataStore(command, sessionId, uidOfObject, whereClause, parameters);
		}
		#endregion

		#region VratDataSetZSQL(string nazevProcedury, DBGuid sId)
		/// <summary>
		/// Vrací tabulku databáze ze zadaného SQLserveru. Nutno pouzit jen v pripade, ze se urcitě jedna 
		/// o malou tabulku KolekceID.
		/// </summary>
		/// <param name="nazevProcedury">Zadaná procedura z SQLrade databáze</param>
		/// <param name="sId">SessionId</param>
		/// <returns>DataSet</returns>
		public static System.Data.DataSet VratDataSetZSQL(string nazevProcedury, DBGuid sId)
		{
			// Same chaining as VratTabulkuZSQL, ending in the six-argument overload that calls
			// GetDataSetFromDataStore and returns a whole DataSet rather than one table.
			return VratDataSetZSQL(null, nazevProcedury, sId, null, null);
		}

		public static System.Data.DataSet VratDataSetZSQL(string nazevProcedury, DBGuid sId, string where)
		{
			return VratDataSetZSQL(null, nazevProcedury, sId, where, null);
		}

		public static System.Data.DataSet VratDataSetZSQL(string nazevProcedury, DBGuid sId, string where, System.Collections.Hashtable additionalParms)
		{
			return VratDataSetZSQL(null, nazevProcedury, sId, where, additionalParms);
		}

		public static System.Data.DataSet VratDataSetZSQL(string uid, string nazevProcedury, DBGuid sId)
		{
			return VratDataSetZSQL(uid, nazevProcedury, sId, null, null);
		}

		public static System.Data.DataSet VratDataSetZSQL(string uid, string nazevProcedury, DBGuid sId, string where)
		{
			return VratDataSetZSQL(uid, nazevProcedury, sId, where, null);
		}

		public static System.Data.DataSet VratDataSetZSQL(string uid, string nazevProcedury, DBGuid sId, string where, System.Collections.Hashtable additionalParms) {
			return VratDataSetZSQL(uid, nazevProcedury, sId, where, additionalParms, true);
		}

		public static System.Data.DataSet VratDataSetZSQL(string uid, string nazevProcedury, DBGuid sId, string where, System.Collections.Hashtable additionalParms, bool permanentConnection) {
			string command = nazevProcedury;
			DBGuid sessionId = sId;
			string uidOfObject = uid;
			string whereClause = where;
			CYVETODataCommunication.CYVETODataProviderParameters 
				parameters = CYVETODataCommunication.GetCYVETODataProviderParametersFromHashTable(additionalParms);

			return CYVETODataCommunication.GetDataSetFromDataStore(command, sessionId, uidOfObject, whereClause, parameters);
		}
		#endregion

		#region SpustSQLProceduru(string nazevProcedury, DBGuid sId)
		/// <summary>
		/// Spustí proceduru na SQLserveru (v jiném než DataTable režimu)
		/// </summary>
		/// <param name="nazevProcedury">Zadaná procedura z SQLrade databáze</param>
		/// <param name="sId">SessionId</param>
		/// <returns>DataSet</returns>
		public static System.Data.DataSet SpustSQLProceduru(string nazevProcedury, DBGuid sId)
		{
			// Chains like the other families; the six-argument overload sends the command through
			// ExecuteRequestInDataStore instead of the table or DataSet readers, and returns its
			// DataSet.
			return SpustSQLProceduru(null, nazevProcedury, sId, null, null);
		}

		public static System.Data.DataSet SpustSQLProceduru(string nazevProcedury, DBGuid sId, string where)
		{
			return SpustSQLProceduru(null, nazevProcedury, sId, where, null);
		}

		public static System.Data.DataSet SpustSQLProceduru(string nazevProcedury, DBGuid sId, string where, System.Collections.Hashtable additionalParms)
		{
			return SpustSQLProceduru(null, nazevProcedury, sId, where, additionalParms);
		}

		public static System.Data.DataSet SpustSQLProceduru(string uid, string nazevProcedury, DBGuid sId)
		{
			return SpustSQLProceduru(uid, nazevProcedury, sId, null, null);
		}

		public static System.Data.DataSet SpustSQLProceduru(string uid, string nazevProcedury, DBGuid sId, string where)
		{
			return SpustSQLProceduru(uid, nazevProcedury, sId, where, null);
		}

		public static System.Data.DataSet SpustSQLProceduru(string uid, string nazevProcedury, DBGuid sId, string where, System.Collections.Hashtable additionalParms) {
			return SpustSQLProceduru(uid, nazevProcedury, sId, where, additionalParms, true);
		}

		public static System.Data.DataSet SpustSQLProceduru(string uid, string nazevProcedury, DBGuid sId, string where, System.Collections.Hashtable additionalParms, bool permanentConnection) {
			string command = nazevProcedury;
			DBGuid sessionId = sId;
			string uidOfObject = uid;
			string whereClause = where;
			CYVETODataCommunication.CYVETODataProviderParameters 
				parameters = CYVETODataCommunication.GetCYVETODataProviderParametersFromHashTable(additionalParms);

			return CYVETODataCommunication.ExecuteRequestInDataStore(command, sessionId, uidOfObject, whereClause, parameters);
		}
		#endregion

		/// <summary>
		/// Vrací aktuální datum z SQLServeru
		/// </summary>
		/// <param name="sId">SessionId</param>
		public static string[] VratDatumNaSQLServeruVeStringu(DBGuid sId)
		{
			// The proxy returns one object carrying two date strings and a number string for the
			// given session.
			CYVETO.CYVETOFramework.CYVETODataProviders.Utils.GetDateAndDecimalInStringFromDataStoreReturnValue 
				vratka = CYVETODataProviderSingl_Proxy.GetDateAndNumberInStringFromDataStore(sId);

			// Callers read the array by position: index 0 is Date1, 1 is Date2 and 2 is Number.
			return new string[] {vratka.Date1, vratka.Date2, vratka.Number};
		}
	}
}
