/*
 * Holds one message record stored under the SQL object name cZpravaInfo. ServerLoad fills all the
 * fields from the first row of the loaded dataset. ServerSave writes back only the body, the three
 * dates and the user id. The three sender columns are marked read-only and never assigned, so
 * changes to Odlogin, Odjmeno and Odprijmeni stay in memory. Each property checks IsAccessRead or
 * IsAccessWrite before it reaches its field.
 */
namespace CYVETO.Servis
{
	using System;
	using System.Data;

    using CYVETO.CYVETOFramework;

	[Serializable]
	public class cZpravaInfo : SmallBaseObject
	{
		#region --------[ Data ]

			#region --------[ Field ]

		private DBString telo;
		private DBString odlogin;
		private DBString odjmeno;
		private DBString odprijmeni;
		private DBDateTime vytvoreno;
		private DBDateTime odeslano;
		private DBDateTime platnostdo;

		/// <summary>
		/// The recipient user id is stored as a DBGuid and saved in the cUzivatel_id column.
		/// </summary>
		private DBGuid cUzivatel_id;

			#endregion
		#endregion
		#region --------[ Constructor ]

		public cZpravaInfo(DBGuid sId):base(sId)
		{
		}

		#endregion
		#region --------[ Properties ]

		public override string SQLObjectName
		{
			get
			{
				return "cZpravaInfo";
			}

		}

		#endregion
		#region --------[ Server methods ]	

		/// <summary>
		/// Only row 0 of table 0 is read. An empty result throws IndexOutOfRangeException on
		/// Rows[0].
		/// </summary>
		public override void ServerLoad(string Guid)
		{
			System.Data.DataSet dataSet = LoadDataset(Guid);
			ID = dataSet.Tables[0].Rows[0]["id"].ToString();
			this.telo = (DBString) dataSet.Tables[0].Rows[0]["telo"].ToString();
			// Dates are converted from their string form, and a NULL column reaches DBDateTime as
			// an empty string.
			this.vytvoreno = (DBDateTime) dataSet.Tables[0].Rows[0]["vytvoreno"].ToString();
			this.odeslano = (DBDateTime) dataSet.Tables[0].Rows[0]["odeslano"].ToString();
			this.platnostdo = (DBDateTime) dataSet.Tables[0].Rows[0]["platnostdo"].ToString();
			this.cUzivatel_id = (DBGuid) dataSet.Tables[0].Rows[0]["cUzivatel_id"].ToString();
			// The sender login and names are loaded here even though the save below does not write
			// them back.
			this.odlogin = (DBString) dataSet.Tables[0].Rows[0]["odlogin"].ToString();
			this.odjmeno = (DBString) dataSet.Tables[0].Rows[0]["odjmeno"].ToString();
			this.odprijmeni = (DBString) dataSet.Tables[0].Rows[0]["odprijmeni"].ToString();
		}
		
		public override void ServerSave()
		{
			// FillEmpty supplies an empty dataset with a first row that the code fills in.
			CYVETO.Sys.Data.DataSetMain dataSet = base.FillEmpty();
			// The three sender columns are marked read-only before the row is filled, and they are
			// never assigned, so they leave this method unchanged.
			dataSet.Tables[0].Columns["odlogin"].ReadOnly = true;
			dataSet.Tables[0].Columns["odjmeno"].ReadOnly = true;
			dataSet.Tables[0].Columns["odprijmeni"].ReadOnly = true;
			DataRow dr = dataSet.Tables[0].Rows[0]; 
			dr["telo"] = this.telo.Value;
			dr["vytvoreno"] = this.vytvoreno.Value;
			dr["odeslano"] = this.odeslano.Value;
			dr["platnostdo"] = this.platnostdo.Value;
			// The id column is not written here, and the base SaveDataSet receives the row as
			// filled.
			dr["cUzivatel_id"] = this.cUzivatel_id.Value;
			base.SaveDataSet(dataSet);
		}

		#endregion
		#region --------[ Properties ]

		/// <summary>
		/// Every property follows this pattern. A denied read returns the AccessDeny value of the
		/// type, and a denied write is ignored without notice.
		/// </summary>
		public DBString Telo
		{
			get
			{
				if (IsAccessRead("telo"))
				{
					return telo;
				}

				return (DBString)DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("telo"))
				{
					telo = value;
				}
			}
		}

		public DBString Odlogin
		{
			get
			{
				if (IsAccessRead("odlogin"))
				{
					return odlogin;
				}

				return (DBString)DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("odlogin"))
				{
					// Assigning this property changes the object only, because ServerSave never
					// copies odlogin to the row.
					odlogin = value;
				}
			}
		}

		public DBString Odjmeno
		{
			get
			{
				if (IsAccessRead("odjmeno"))
				{
					return odjmeno;
				}

				return (DBString)DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("odjmeno"))
				{
					odjmeno = value;
				}
			}
		}

		public DBString Odprijmeni
		{
			get
			{
				if (IsAccessRead("odprijmeni"))
				{
					return odprijmeni;
				}

				return (DBString)DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("odprijmeni"))
				{
					odprijmeni = value;
				}
			}
		}	
		public DBDateTime Vytvoreno
		{
			get
			{
				if (IsAccessRead("vytvoreno"))
				{
					return vytvoreno;
				}
				return (DBDateTime)DBDateTime.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("vytvoreno"))
				{
					vytvoreno = value;
				}
			}
		}
			
		public DBDateTime Odeslano
		{
			get
			{
				if (IsAccessRead("odeslano"))
				{
					return odeslano;
				}
				return (DBDateTime)DBDateTime.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("odeslano"))
				{
					odeslano = value;
				}
			}
		}
			
		public DBDateTime Platnostdo
		{
			get
			{
				if (IsAccessRead("platnostdo"))
				{
					return platnostdo;
				}
				return (DBDateTime)DBDateTime.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("platnostdo"))
				{
					platnostdo = value;
				}
			}
		}

		/// <summary>
		/// This is the last property. Reads and writes are checked against the cUzivatel_id key,
		/// the same name as its column.
		/// </summary>
		public DBGuid CUzivatel_id
		{
			get
			{
				if (IsAccessRead("cUzivatel_id"))
				{
					return cUzivatel_id;
				}

				return (DBGuid)DBGuid.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("cUzivatel_id"))
				{
					cUzivatel_id = value;
				}
			}
		}

		#endregion
	}
}
