/*
 * Maps one row with the columns id, kod, nazev, cUcel_id, cUzivatel_id and sestava onto a
 * SmallBaseObject. ServerLoad reads the row through LoadDataset and wraps each column in a
 * DBString or DBGuid. ServerSave writes the field values into the row that FillEmpty supplies and
 * passes the dataset to SaveDataSet. The public properties check read or write access per column,
 * while load and save use the fields directly.
 */
using System;
using CYVETO.Sys.Data;
using System.Data;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Popis: Objekt cUcelVyber
	/// </summary>
	/// //Verze: 1.2.0.8950
	///<date>2004.01.08 14:23:57</date>
	///<Generator>A2</Generator>
	///<TableName>Ucel</TableName>
	///<SchemaVersion>1.2.0.8950</SchemaVersion>
	///<RootName>cUcelVyber</RootName>
	///<Template>Chci Typed,Empty,Full</Template>
	///<TemplateName>Full.xsl</TemplateName>
	///<Code_Version>Version = 1.2.0.8950</Code_Version>
	///<Code_Date>2004.01.08 14:24:18</Code_Date>
	[Serializable()]
	public class cUcelVyber : SmallBaseObject
	{
		///<summary>
		///Konstruktor objektu cUcelVyber
		///</summary>
		public cUcelVyber(DBGuid sId): base(sId)
		{
		}
		#region "Vypsani SQL jmena"
		///<summary>
		///Název objektu na serveru SQL
		///</summary>
		public override string SQLObjectName
		{
			get{return "cUcelVyberObj";}
		}
		#endregion
		#region "Serverove LOAD a SAVE"
		///<summary>
		///Server load
		///</summary>
		public override void ServerLoad(string Guid)
		{
			// Only the first row of the first table is read, and an empty result throws on
			// Rows[0]. Every value goes through ToString, so a DBNull column turns into an empty
			// string before it is wrapped.
			DataSet ds = this.LoadDataset(Guid);
			// ID receives the raw string, not a DBGuid.
			ID = ds.Tables[0].Rows[0]["id"].ToString();			
			this.kod = new DBString(ds.Tables[0].Rows[0]["kod"].ToString());			
			this.nazev = new DBString(ds.Tables[0].Rows[0]["nazev"].ToString());			
			this.cUcel_id = new DBGuid(ds.Tables[0].Rows[0]["cUcel_id"].ToString());			
			this.cUzivatel_id = new DBGuid(ds.Tables[0].Rows[0]["cUzivatel_id"].ToString());			
			this.sestava = new DBString(ds.Tables[0].Rows[0]["sestava"].ToString());		
		}

		///<summary>
		///Server save.
		///</summary>
		public override void ServerSave()
		{
			// The fields stay null until ServerLoad or an allowed setter assigns them, so saving
			// an object that was never loaded throws on .Value. The id column is not written here.
			DataSetMain ds = this.FillEmpty();
			DataRow row = ds.Tables[0].Rows[0];
			row["kod"] = kod.Value;
			row["nazev"] = nazev.Value;
			row["cUcel_id"] = cUcel_id.Value;
			row["cUzivatel_id"] = cUzivatel_id.Value;
			row["sestava"] = sestava.Value;
			base.SaveDataSet(ds);
		}
		#endregion		
		#region "Sloupce Kod - string"
		private DBString kod;
		///<summary>
		///Kód pro výběr
		///</summary>
		public DBString Kod
		{
			get
			{
				// When reading is not allowed, the getter returns the DBString.AccessDeny sentinel
				// instead of throwing; each property repeats this pattern with its own column
				// name.
				if(this.IsAccessRead("kod"))
					return this.kod;
				else
					return DBString.AccessDeny;
			}
			set{
				// A refused write is dropped silently, so the caller cannot tell from the setter
				// whether the value was stored.
				if(this.IsAccessWrite("kod"))
					this.kod = value;
			}
		}
		#endregion

		#region "Sloupce Nazev - string"
		private DBString nazev;
		///<summary>
		///Název Sestavy
		///</summary>
		public DBString Nazev
		{
			get
			{
				if(this.IsAccessRead("nazev"))
					return this.nazev;
				else
					return DBString.AccessDeny;
			}
			set{
				if(this.IsAccessWrite("nazev"))
					this.nazev = value;
			}
		}
		#endregion

		#region "Sloupce cUcel_id - guid"
		private DBGuid cUcel_id;
		///<summary>
		///Účel
		///</summary>
		public DBGuid CUcel_id
		{
			get
			{
				// Guid columns return DBGuid.AccessDeny as their refusal value.
				if(this.IsAccessRead("cUcel_id"))
					return this.cUcel_id;
				else
					return DBGuid.AccessDeny;
			}
			set{
				if(this.IsAccessWrite("cUcel_id"))
					this.cUcel_id = value;
			}
		}
		#endregion

		#region "Sloupce cUzivatel_id - guid"
		private DBGuid cUzivatel_id;
		///<summary>
		///Uživatel
		///</summary>
		public DBGuid CUzivatel_id
		{
			get
			{
				if(this.IsAccessRead("cUzivatel_id"))
					return this.cUzivatel_id;
				else
					return DBGuid.AccessDeny;
			}
			set{
				if(this.IsAccessWrite("cUzivatel_id"))
					this.cUzivatel_id = value;
			}
		}
		#endregion

		#region "Sloupce sestava - string"
		private DBString sestava;
		///<summary>
		///jméno sestavy
		///</summary>
		public DBString Sestava
		{
			get
			{
				if(this.IsAccessRead("sestava"))
					return this.sestava;
				else
					return DBString.AccessDeny;
			}
			set{
				if(this.IsAccessWrite("sestava"))
					this.sestava = value;
			}
		}
		#endregion
	}
}
