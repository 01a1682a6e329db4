/*
 * Persists one row of the cDokumentDMS table, which records a document stored in the DMS. The
 * record is either a main document or a supplementary one that points at its main document through
 * CDokumentDMS_id. ServerLoad copies row 0 of the loaded dataset into the private fields, and
 * ServerSave writes those fields back into a row prepared by FillEmpty, so every column must be
 * handled in both methods. Outside code reads and writes only through properties gated by
 * per-column access checks. EloUtilsServer fills the DMS ID, name, type and defaults before
 * calling ClientSave, and frmDokumentyDetail reloads a record to rename it.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.DMS
{
	/// <summary>
	/// Záznam o dokumentu uloženém v DMS: hlavní dokument písemnosti nebo doplňující dokument (příloha) navázaný na hlavní.
	/// </summary>
	[Serializable]
	public class cDokumentDMS : SmallBaseObject
	{
		#region Fields

		/// <summary>
		/// Each field mirrors the column of the same name; a new column needs a field, a property,
		/// a line in ServerLoad and a line in ServerSave.
		/// </summary>
		private DBGuid cPisemnost_id;
		private DBGuid cDokumentDMS_id;
		private DBString nazev;
		private DBString typ;
		private DBInt typDokumentu;
		private DBString dmsID;
		private DBString deleted;
		private DBBool vypravit;
		private DBBool podepsano;
		private DBBool orazitkovano;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cDokumentDMS(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cDokumentDMS";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			// Only the first row of the first table is read; if the lookup returns no row, Rows[0]
			// throws IndexOutOfRangeException before any field is set.
			DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			// Each column passes through ToString before the cast, so a database NULL arrives as
			// an empty string and the DB type's string conversion decides what it becomes.
			cPisemnost_id = (DBGuid)ds.Tables[0].Rows[0]["cPisemnost_id"].ToString();
			cDokumentDMS_id = (DBGuid)ds.Tables[0].Rows[0]["cDokumentDMS_id"].ToString();
			nazev = (DBString)ds.Tables[0].Rows[0]["nazev"].ToString();
			typ = (DBString)ds.Tables[0].Rows[0]["typ"].ToString();
			typDokumentu = (DBInt)ds.Tables[0].Rows[0]["typDokumentu"].ToString();
			dmsID = (DBString)ds.Tables[0].Rows[0]["dmsID"].ToString();
			deleted = (DBString)ds.Tables[0].Rows[0]["deleted"].ToString();
			vypravit = (DBBool)ds.Tables[0].Rows[0]["vypravit"].ToString();
			podepsano = (DBBool)ds.Tables[0].Rows[0]["podepsano"].ToString();
			orazitkovano = (DBBool)ds.Tables[0].Rows[0]["orazitkovano"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			// The id column is not written here because the row comes from FillEmpty; only the ten
			// data columns that ServerLoad reads are copied from the fields.
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["cPisemnost_id"] = cPisemnost_id.Value;
			dr["cDokumentDMS_id"] = cDokumentDMS_id.Value;
			dr["nazev"] = nazev.Value;
			dr["typ"] = typ.Value;
			dr["typDokumentu"] = typDokumentu.Value;
			dr["dmsID"] = dmsID.Value;
			dr["deleted"] = deleted.Value;
			dr["vypravit"] = vypravit.Value;
			dr["podepsano"] = podepsano.Value;
			dr["orazitkovano"] = orazitkovano.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Písemnost
		/// </summary>
		public DBGuid CPisemnost_id
		{
			get 
			{ 
				// Without read permission the caller gets the type's AccessDeny value instead of
				// the stored one; every property below follows the same rule.
				if (IsAccessRead("cPisemnost_id"))
					return cPisemnost_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				// A denied write is dropped without an exception, so the field keeps its old value
				// and ServerSave persists that old value.
				if (IsAccessWrite("cPisemnost_id")) 
				{
					cPisemnost_id = value; 
				}
			}
		}


		/// <summary>
		/// Hlavní dokument (u doplňujícího dokumentu)
		/// </summary>
		public DBGuid CDokumentDMS_id
		{
			get 
			{ 
				if (IsAccessRead("cDokumentDMS_id"))
					return cDokumentDMS_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cDokumentDMS_id")) 
				{
					cDokumentDMS_id = value; 
				}
			}
		}


		/// <summary>
		/// Název dokumentu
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
		/// Typ záznamu
		/// </summary>
		public DBString Typ
		{
			get 
			{ 
				if (IsAccessRead("typ"))
					return typ; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("typ")) 
				{
					typ = value; 
				}
			}
		}


		/// <summary>
		/// Typ dokumentu (0 - hlavní, 1 - doplňující)
		/// </summary>
		public DBInt TypDokumentu
		{
			// EloUtilsServer sets this only while it is still null: checking in a main document
			// with no parent gives 0, while the same call on a record whose CDokumentDMS_id is
			// already set gives 1.
			get 
			{ 
				if (IsAccessRead("typDokumentu"))
					return typDokumentu; 
				else
					return (DBInt)DBInt.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("typDokumentu")) 
				{
					typDokumentu = value; 
				}
			}
		}


		/// <summary>
		/// ID záznamu v DMS
		/// </summary>
		public DBString DmsID
		{
			get 
			{ 
				if (IsAccessRead("dmsID"))
					return dmsID; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("dmsID")) 
				{
					dmsID = value; 
				}
			}
		}


		/// <summary>
		/// Smazáno (A - odpojený dokument, N - platný)
		/// </summary>
		public DBString Deleted
		{
			get 
			{ 
				if (IsAccessRead("deleted"))
					return deleted; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				// EloUtilsServer writes N here only when the value is still null, so a value set
				// before check-in is kept.
				if (IsAccessWrite("deleted")) 
				{
					deleted = value; 
				}
			}
		}


		/// <summary>
		/// Zařazen do elektronické výpravny
		/// </summary>
		public DBBool Vypravit
		{
			get 
			{ 
				if (IsAccessRead("vypravit"))
					return vypravit; 
				else
					return (DBBool)DBBool.AccessDeny; 
			}
			set 
			{ 
				// frmDokumentyElo sets this to true before check-in when its checkbox is ticked;
				// that form never clears it.
				if (IsAccessWrite("vypravit")) 
				{
					vypravit = value; 
				}
			}
		}


		/// <summary>
		/// Elektronicky podepsán
		/// </summary>
		public DBBool Podepsano
		{
			get 
			{ 
				if (IsAccessRead("podepsano"))
					return podepsano; 
				else
					return (DBBool)DBBool.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("podepsano")) 
				{
					podepsano = value; 
				}
			}
		}


		/// <summary>
		/// Opatřen časovým razítkem
		/// </summary>
		public DBBool Orazitkovano
		{
			get 
			{ 
				if (IsAccessRead("orazitkovano"))
					return orazitkovano; 
				else
					return (DBBool)DBBool.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("orazitkovano")) 
				{
					orazitkovano = value; 
				}
			}
		}
		#endregion //  Properties

		#region Smazani

		/// <summary>
		/// Smaže záznam o dokumentu z databáze (dokument v DMS zůstane).
		/// </summary>
		public virtual void ClientHardDelete(string guid)
		{
			// Delegates straight to ClientDelete with the given guid, which need not match this
			// instance's own ID.
			ClientDelete(guid);
		}

		#endregion // Smazani
	}
}
