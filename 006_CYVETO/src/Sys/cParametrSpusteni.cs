/*
 * Holds one launch request made of an agenda GUID, an action type, a record UID, extra text and an
 * expiry date, stored in the SQL object cParametrSpusteni. ServerLoad fills the fields from the
 * first loaded row, and ServerSave writes them into the empty row from FillEmpty before
 * SaveDataSet. Public properties gate each field through IsAccessRead and IsAccessWrite, while a
 * static slot can hold one shared instance.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.Sys 
{ 
	/// <summary>
	/// Datova trida Parametr Spusteni je aplikovana pro ucely jednorazoveho pouziti.
	/// </summary>
	[Serializable]
	public class cParametrSpusteni : SmallBaseObject
	{
		/// <summary>
		/// One slot for the whole application domain: assigning replaces the previous instance, and
		/// it starts null.
		/// </summary>
		public static cParametrSpusteni ParametrXaml
		{
			get { return parametrXaml;	}
			set { parametrXaml = value;	}
		} private static cParametrSpusteni parametrXaml;

        /// <summary>
        /// Neither read in ServerLoad nor written in ServerSave, so it lives only in memory and
        /// starts false.
        /// </summary>
        private bool handled;

        private DBString agendaGUID;

        private DBString typAkce;

        private DBGuid zaznamUID;

        private DBString dalsiInfo;

        private DBDateTime datumVyprseni;

		public cParametrSpusteni(DBGuid sId) : base(sId)
        {
        }

		public override string SQLObjectName
		{
			get { return "cParametrSpusteni"; }
		}
		
		public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            // Reads the first row only; an empty result throws on Rows[0]. Each column goes
            // through ToString, so a DBNull value arrives as an empty string.
            ID = ds.Tables[0].Rows[0]["id"].ToString();
			this.agendaGUID = ds.Tables[0].Rows[0]["agendaGUID"].ToString();
			this.typAkce = ds.Tables[0].Rows[0]["typAkce"].ToString();
			this.zaznamUID = ds.Tables[0].Rows[0]["zaznamUID"].ToString();
			this.dalsiInfo = ds.Tables[0].Rows[0]["dalsiInfo"].ToString();
			this.datumVyprseni = ds.Tables[0].Rows[0]["datumVyprseni"].ToString();
		}
		
		public override void ServerSave()
        {
        	// FillEmpty supplies the row to write; the id column is not set here.
        	DataSetMain ds = FillEmpty();
        	DataRow dr = ds.Tables[0].Rows[0];
			dr["agendaGUID"] = agendaGUID.Value;
			dr["typAkce"] = typAkce.Value;
			dr["zaznamUID"] = zaznamUID.Value;
			dr["dalsiInfo"] = dalsiInfo.Value;
			dr["datumVyprseni"] = datumVyprseni.Value;
			this.SaveDataSet(ds);
		}
		public bool Handled
		{
			get
			{
				return handled;
			}
			set
			{
				handled = value;
			}
		}
		public DBString AgendaGUID
		{
			get
			{
				// A denied read returns the AccessDeny marker instead of the value, and a denied
				// write is dropped without an error; the other properties follow the same rule.
				if (IsAccessRead("agendaGUID"))
					return this.agendaGUID;
				else 	
					return (DBString) DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("agendaGUID"))
					this.agendaGUID = value;
			}
		}
		public DBString TypAkce
		{
			get
			{
				if (IsAccessRead("typAkce"))
					return this.typAkce;
				else 	
					return (DBString) DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("typAkce"))
					this.typAkce = value;
			}
		}
		public DBGuid ZaznamUID
		{
			get
			{
				if (IsAccessRead("zaznamUID"))
					return this.zaznamUID;
				else 	
					return (DBGuid) DBGuid.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("zaznamUID"))
					this.zaznamUID = value;
			}
		}
		public DBString DalsiInfo
		{
			get
			{
				if (IsAccessRead("dalsiInfo"))
					return this.dalsiInfo;
				else 	
					return (DBString) DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("dalsiInfo"))
					this.dalsiInfo = value;
			}
		}
		public DBDateTime DatumVyprseni
		{
			get
			{
				if (IsAccessRead("datumVyprseni"))
					return this.datumVyprseni;
				else 	
					return (DBDateTime) DBDateTime.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("datumVyprseni"))
					this.datumVyprseni = value;
			}
		}
	}
}
