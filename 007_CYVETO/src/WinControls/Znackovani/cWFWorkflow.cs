/*
 * Keeps one record that links a document object (its id and object name) to a document number and
 * a state string. ServerLoad copies the four values from the first row of the loaded DataSet.
 * ServerSave writes all four into the single row from FillEmpty and then calls SaveDataSet. Both
 * methods use the fields directly. Each property checks read or write rights by column name: a
 * denied read returns AccessDeny and a denied write is ignored.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.WinControls.Znackovani
{
	/// <summary>
	/// Instance workflow dokladu (objednávky nebo žádanky).
	/// </summary>
	[Serializable]
	public class cWFWorkflow : SmallHistoricObject
	{
		#region Fields

		private DBGuid cObject_id;
		private DBString cObjectName;
		private DBString cisloDokladu;
		private DBString stavWf;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cWFWorkflow(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cWFWorkflow";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			// Rows[0] throws when the id finds no row, so a failed load leaves the fields
			// unchanged.
			DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			cObject_id = (DBGuid)ds.Tables[0].Rows[0]["cObject_id"].ToString();
			cObjectName = (DBString)ds.Tables[0].Rows[0]["cObjectName"].ToString();
			cisloDokladu = (DBString)ds.Tables[0].Rows[0]["cisloDokladu"].ToString();
			stavWf = (DBString)ds.Tables[0].Rows[0]["stavWf"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			// All four columns are written on every save, whether or not they changed since the
			// load.
			dr["cObject_id"] = cObject_id.Value;
			dr["cObjectName"] = cObjectName.Value;
			dr["cisloDokladu"] = cisloDokladu.Value;
			dr["stavWf"] = stavWf.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Doklad
		/// </summary>
		public DBGuid CObject_id
		{
			get 
			{ 
				// A read without rights returns DBGuid.AccessDeny, not the stored document id.
				if (IsAccessRead("cObject_id"))
					return cObject_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cObject_id")) 
				{
					cObject_id = value; 
				}
			}
		}


		/// <summary>
		/// Tabulka dokladu
		/// </summary>
		public DBString CObjectName
		{
			get 
			{ 
				if (IsAccessRead("cObjectName"))
					return cObjectName; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cObjectName")) 
				{
					cObjectName = value; 
				}
			}
		}


		/// <summary>
		/// Číslo dokladu
		/// </summary>
		public DBString CisloDokladu
		{
			get 
			{ 
				if (IsAccessRead("cisloDokladu"))
					return cisloDokladu; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cisloDokladu")) 
				{
					cisloDokladu = value; 
				}
			}
		}


		/// <summary>
		/// Stav ve workflow
		/// </summary>
		public DBString StavWf
		{
			get 
			{ 
				if (IsAccessRead("stavWf"))
					return stavWf; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				// Without write rights the assignment is dropped silently, and the old state is
				// what ServerSave stores.
				if (IsAccessWrite("stavWf")) 
				{
					stavWf = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
