using System.Data;
using CYVETO.Sys.Data;

namespace CYVETO.EDS.Ciselniky
{
using System;
using CYVETO.CYVETOFramework;

using CYVETO.EDS.Base;

	/// <summary>
	/// Models the physical table 'eAdresa'
	/// </summary>
	[Serializable]
	public class cAdresa : cIsprofinCommunication
	{
		#region Members
			/// <summary>
			/// Hold the value of the column 'cStat_ID'
			/// </summary>
			private DBGuid cStat_ID;
			/// <summary>
			/// Hold the value of the column 'cisloPopisne'
			/// </summary>
			private DBString cisloPopisne;
			/// <summary>
			/// Hold the value of the column 'cisloEvidencni'
			/// </summary>
			private DBString cisloEvidencni;
			/// <summary>
			/// Hold the value of the column 'cisloOrientacni'
			/// </summary>
			private DBString cisloOrientacni;
			/// <summary>
			/// Hold the value of the column 'ulice'
			/// </summary>
			private DBString ulice;
			/// <summary>
			/// Hold the value of the column 'obec'
			/// </summary>
			private DBString obec;
			/// <summary>
			/// Hold the value of the column 'postaDorucovaci'
			/// </summary>
			private DBString postaDorucovaci;
			/// <summary>
			/// Hold the value of the column 'psc'
			/// </summary>
			private DBString psc;
		#endregion

        /// <summary>
        /// Address record; all parts apart from the country key are plain strings and get no format
        /// check here.
        /// </summary>
        public cAdresa(DBGuid sId)
            : base(sId)
		{
		}

        public override string SQLObjectName
        {
            get { return "_eAdresa";  }
        }

		#region Serializace
		/// <summary>
		/// Serialize na serveru
		/// </summary>
		public override void ServerLoad(string Guid)
		{
			// Assumes the Guid matches a row, because row zero is read directly.
			DataSet ObjDataSet=LoadDataset(Guid);

			ID=ObjDataSet.Tables[0].Rows[0]["id"].ToString();
				// Country is a foreign key; the other columns are text, so a null becomes an empty
				// string through ToString.
				cStat_ID=ObjDataSet.Tables[0].Rows[0]["cStat_ID"].ToString();
				// The house, registration and orientation numbers are kept as separate strings and
				// never combined or checked here.
				cisloPopisne=ObjDataSet.Tables[0].Rows[0]["cisloPopisne"].ToString();
				cisloEvidencni=ObjDataSet.Tables[0].Rows[0]["cisloEvidencni"].ToString();
				cisloOrientacni=ObjDataSet.Tables[0].Rows[0]["cisloOrientacni"].ToString();
				ulice=ObjDataSet.Tables[0].Rows[0]["ulice"].ToString();
				obec=ObjDataSet.Tables[0].Rows[0]["obec"].ToString();
				postaDorucovaci=ObjDataSet.Tables[0].Rows[0]["postaDorucovaci"].ToString();
				// The postal code stays a string, so leading zeros and spaces are kept as entered.
				psc=ObjDataSet.Tables[0].Rows[0]["psc"].ToString();
			
		}

		/// <summary>
		/// Serialize na serveru
		/// </summary>
		public override void ServerSave()
		{
			// All eight address columns are written into the single FillEmpty row before
			// SaveDataSet; the id column is not set here.
			DataSetMain dataSet=FillEmpty();

            DataRow ObjRow = dataSet.Tables[0].Rows[0];

				ObjRow["cStat_ID"]=cStat_ID.Value;
				ObjRow["cisloPopisne"]=cisloPopisne.Value;
				ObjRow["cisloEvidencni"]=cisloEvidencni.Value;
				ObjRow["cisloOrientacni"]=cisloOrientacni.Value;
				ObjRow["ulice"]=ulice.Value;
				ObjRow["obec"]=obec.Value;
				ObjRow["postaDorucovaci"]=postaDorucovaci.Value;
				ObjRow["psc"]=psc.Value;
			
			SaveDataSet(dataSet);
		}
		#endregion
				/// <summary>
				/// Gets and sets the member 'cStat_ID'
				/// </summary>
				public DBGuid CStat_ID
				{
					// Each part of the address is checked separately, so a user may see some parts
					// and get AccessDeny for others.
					get {return IsAccessRead("cStat_ID")? cStat_ID:DBGuid.AccessDeny;}
					// A denied write is ignored silently, so a caller cannot tell that a value was
					// rejected unless it reads the field again.
					set {if (IsAccessWrite("cStat_ID")){cStat_ID=value;}}
				}
				/// <summary>
				/// Gets and sets the member 'cisloPopisne'
				/// </summary>
				public DBString CisloPopisne
				{
					get {return IsAccessRead("cisloPopisne")? cisloPopisne:DBString.AccessDeny;}
					set {if (IsAccessWrite("cisloPopisne")){cisloPopisne=value;}}
				}
				/// <summary>
				/// Gets and sets the member 'cisloEvidencni'
				/// </summary>
				public DBString CisloEvidencni
				{
					get {return IsAccessRead("cisloEvidencni")? cisloEvidencni:DBString.AccessDeny;}
					set {if (IsAccessWrite("cisloEvidencni")){cisloEvidencni=value;}}
				}
				/// <summary>
				/// Gets and sets the member 'cisloOrientacni'
				/// </summary>
				public DBString CisloOrientacni
				{
					get {return IsAccessRead("cisloOrientacni")? cisloOrientacni:DBString.AccessDeny;}
					set {if (IsAccessWrite("cisloOrientacni")){cisloOrientacni=value;}}
				}
				/// <summary>
				/// Gets and sets the member 'ulice'
				/// </summary>
				public DBString Ulice
				{
					get {return IsAccessRead("ulice")? ulice:DBString.AccessDeny;}
					set {if (IsAccessWrite("ulice")){ulice=value;}}
				}
				/// <summary>
				/// Gets and sets the member 'obec'
				/// </summary>
				public DBString Obec
				{
					get {return IsAccessRead("obec")? obec:DBString.AccessDeny;}
					set {if (IsAccessWrite("obec")){obec=value;}}
				}
				/// <summary>
				/// Gets and sets the member 'postaDorucovaci'
				/// </summary>
				public DBString PostaDorucovaci
				{
					get {return IsAccessRead("postaDorucovaci")? postaDorucovaci:DBString.AccessDeny;}
					set {if (IsAccessWrite("postaDorucovaci")){postaDorucovaci=value;}}
				}
				/// <summary>
				/// Gets and sets the member 'psc'
				/// </summary>
				public DBString Psc
				{
					get {return IsAccessRead("psc")? psc:DBString.AccessDeny;}
					set {if (IsAccessWrite("psc")){psc=value;}}
				}
	}
}
