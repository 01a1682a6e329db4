/*
 * Optional text entry of the global code list, tied to a module code, an agenda id and a validity
 * range. ServerLoad copies six columns from the first loaded row into the fields. ServerSave
 * writes the same six into the row from FillEmpty before SaveDataSet. Each property passes its
 * column name to IsAccessRead or IsAccessWrite. frmVolitelneTexty fills Popis, VolitelnyText and
 * both dates through these properties and then calls ClientSave.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.GlobalniCiselniky
{
	/// <summary>
	/// Volitelný text (globální číselník textů pro moduly a agendy).
	/// </summary>
	[Serializable]
	public class cGcText : SmallHistoricObject
	{
		#region Fields

		private DBString popis;
		private DBString volitelnyText;
		private DBString modul;
		private DBGuid cAgenda_id;
		/// <summary>
		/// The form assigns the date boxes' Datum values straight to these, so after ClearForm they
		/// can receive null.
		/// </summary>
		private DBDateTime platnostOd;
		private DBDateTime platnostDo;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cGcText(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cGcText";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);
			// Only row 0 of table 0 is used; its id column sets the inherited ID.
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			popis = (DBString)ds.Tables[0].Rows[0]["popis"].ToString();
			volitelnyText = (DBString)ds.Tables[0].Rows[0]["volitelnyText"].ToString();
			modul = (DBString)ds.Tables[0].Rows[0]["modul"].ToString();
			// The agenda id and both dates pass through ToString and then an explicit conversion,
			// so a DBNull column reaches the conversion as an empty string.
			cAgenda_id = (DBGuid)ds.Tables[0].Rows[0]["cAgenda_id"].ToString();
			platnostOd = (DBDateTime)ds.Tables[0].Rows[0]["platnostOd"].ToString();
			platnostDo = (DBDateTime)ds.Tables[0].Rows[0]["platnostDo"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			// Writes the same six columns that ServerLoad reads, so a column added to one method
			// needs a matching line in the other.
			dr["popis"] = popis.Value;
			dr["volitelnyText"] = volitelnyText.Value;
			dr["modul"] = modul.Value;
			dr["cAgenda_id"] = cAgenda_id.Value;
			dr["platnostOd"] = platnostOd.Value;
			dr["platnostDo"] = platnostDo.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Popis textu
		/// </summary>
		public DBString Popis
		{
			get 
			{ 
				if (IsAccessRead("popis"))
					return popis; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("popis")) 
				{
					popis = value; 
				}
			}
		}


		/// <summary>
		/// Volitelný text
		/// </summary>
		public DBString VolitelnyText
		{
			get 
			{ 
				if (IsAccessRead("volitelnyText"))
					return volitelnyText; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("volitelnyText")) 
				{
					volitelnyText = value; 
				}
			}
		}


		/// <summary>
		/// Kód modulu, pro který text platí (prázdný - všechny moduly)
		/// </summary>
		public DBString Modul
		{
			get 
			{ 
				if (IsAccessRead("modul"))
					return modul; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("modul")) 
				{
					modul = value; 
				}
			}
		}


		/// <summary>
		/// Agenda, pro kterou text platí
		/// </summary>
		public DBGuid CAgenda_id
		{
			get 
			{ 
				if (IsAccessRead("cAgenda_id"))
					return cAgenda_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cAgenda_id")) 
				{
					cAgenda_id = value; 
				}
			}
		}


		/// <summary>
		/// Platnost od
		/// </summary>
		public DBDateTime PlatnostOd
		{
			get 
			{ 
				// The form copies whatever this returns into its date box, including the
				// AccessDeny marker when reading is denied.
				if (IsAccessRead("platnostOd"))
					return platnostOd; 
				else
					return (DBDateTime)DBDateTime.AccessDeny; 
			}
			set 
			{ 
				// A denied write keeps the previous date and raises nothing, so uloz in the form
				// still goes on to ClientSave.
				if (IsAccessWrite("platnostOd")) 
				{
					platnostOd = value; 
				}
			}
		}


		/// <summary>
		/// Platnost do
		/// </summary>
		public DBDateTime PlatnostDo
		{
			get 
			{ 
				if (IsAccessRead("platnostDo"))
					return platnostDo; 
				else
					return (DBDateTime)DBDateTime.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("platnostDo")) 
				{
					platnostDo = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
