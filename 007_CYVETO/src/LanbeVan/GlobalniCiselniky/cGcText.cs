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

		/// <summary>
		/// These fields are loaded and saved column by column in ServerLoad and ServerSave, so
		/// their names must match the table's columns.
		/// </summary>
		private DBString modul;
		private DBString agenda;
		private DBString nazev;
		private DBString text;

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
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			modul = (DBString)ds.Tables[0].Rows[0]["modul"].ToString();
			agenda = (DBString)ds.Tables[0].Rows[0]["agenda"].ToString();
			nazev = (DBString)ds.Tables[0].Rows[0]["nazev"].ToString();
			text = (DBString)ds.Tables[0].Rows[0]["text"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds = (DataSetMain)FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["modul"] = modul.Value;
			dr["agenda"] = agenda.Value;
			dr["nazev"] = nazev.Value;
			dr["text"] = text.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Modul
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
		/// Agenda
		/// </summary>
		public DBString Agenda
		{
			get 
			{ 
				if (IsAccessRead("agenda"))
					return agenda; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("agenda")) 
				{
					agenda = value; 
				}
			}
		}


		/// <summary>
		/// Název textu
		/// </summary>
		public DBString Nazev
		{
			get 
			{ 
				if (IsAccessRead("nazev"))
					return nazev; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("nazev")) 
				{
					nazev = value; 
				}
			}
		}


		/// <summary>
		/// Text
		/// </summary>
		public DBString Text
		{
			get 
			{ 
				if (IsAccessRead("text"))
					return text; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("text")) 
				{
					text = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
