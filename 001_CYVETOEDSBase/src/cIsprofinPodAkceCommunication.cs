/*
 * Data communication for records whose parent is a project, linked through eProjekt_ID. Delete and
 * empty-fill are refused with AkceZamcenaException when cZamek.JeZamceno returns a non-empty
 * string for that parent. ServerDeleteObejdeTe and FillEmptyObejdeTe reach the base behaviour
 * without this check, so a subclass can run its own test instead.
 */
using System;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Data;
using CYVETO.Sys.Data;

namespace CYVETO.EDS.Base
{
	[Serializable]
	public class cIsprofinPodAkceCommunication:cIsprofinCommunication
	{
		/// <summary>
		/// Backing field shared by NadObjekt_id and EProjekt_ID; it is the column that
		/// vazebniPolozkaDatabaze names.
		/// </summary>
		private DBString eProjekt_ID;

		public cIsprofinPodAkceCommunication(DBGuid sId):base(sId)
		{
		}

		/// <summary>
		/// The parent link is removed from the history before the base adjusts it; the null check
		/// skips removal when there are no items.
		/// </summary>
		public override void UpravHistoryPredSave(ref SmallHistoricItemCollection history) 
		{
			if (history.Items != null) 
			{
				history.RemoveItem("eProjekt_ID");
			}
			base.UpravHistoryPredSave(ref history);
		}

		public override string vazebniPolozkaDatabaze
		{
			get
			{
				return "eProjekt_ID";
			}
		}

		protected override DBString NadObjekt_id 
		{	get{return eProjekt_ID;}
			set{eProjekt_ID = value;}}

		public DBString Akce_ID
		{
			get {return "tahle properta musí zmizet";}
			set {}
		}

		/// <summary>
		/// Reads without read access return DBString.AccessDeny, and writes without write access
		/// are silently dropped.
		/// </summary>
		[ISPNeCopyAttribute]
		public DBString EProjekt_ID {get{if (IsAccessRead("eProjekt_ID")) return eProjekt_ID; else return DBString.AccessDeny;}	set{if (IsAccessWrite("eProjekt_ID")) eProjekt_ID = value;}}

		public override void ServerDelete(string guid) 
		{
			// The record is loaded first, so eProjekt_ID holds the parent of the record being
			// deleted before the lock is checked.
			ServerLoad(guid);
			if (!eProjekt_ID.IsNull)
			{
				string uzivatel = cZamek.JeZamceno(eProjekt_ID.ToString(), SessionId);
				if (uzivatel.Length > 0)
				{
					throw new AkceZamcenaException(uzivatel);
				}
			}
			base.ServerDelete(guid);
		}

		/// <summary>
		/// Calls the base ServerDelete directly, so subclasses can skip the lock check in this
		/// class's override.
		/// </summary>
		protected void ServerDeleteObejdeTe(string guid) 
		{
			base.ServerDelete(guid);
		}

		public DataSetMain FillEmptyObejdeTe() 
		{
			return base.FillEmpty();
		}

		public override DataSetMain FillEmpty()
		{
			// Unlike ServerDelete, no load happens here, so the check uses whatever parent is
			// already set; a null parent skips it.
			if (!eProjekt_ID.IsNull)
			{
				string uzivatel = cZamek.JeZamceno(eProjekt_ID.ToString(), SessionId);
				if (uzivatel.Length > 0)
				{
					throw new AkceZamcenaException(uzivatel);
				}
			}
			return FillEmptyObejdeTe();
		}

	}
}
