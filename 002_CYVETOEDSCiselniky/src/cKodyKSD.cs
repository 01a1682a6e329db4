namespace CYVETO.EDS.Ciselniky
{
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;

using CYVETO.EDS.Base;

	/// <summary>
	/// Models the physical table 'eKodySKP'
	/// </summary>
	[Serializable]
	public class cKodyKSD : cIsprofinCommunication
	{
		#region Members
			/// <summary>
			/// Hold the value of the column 'Klasifikace'
			/// </summary>
			private DBString klasifikace;
			/// <summary>
			/// Hold the value of the column 'Kod'
			/// </summary>
			private DBString kod;
			/// <summary>
			/// Hold the value of the column 'Nazev'
			/// </summary>
			private DBString nazev;
			/// <summary>
			/// Hold the value of the column 'Uroven'
			/// </summary>
			private DBString uroven;
			/// <summary>
			/// Hold the value of the column 'eKodySKP_id'
			/// </summary>
			private DBGuid eKodySKP_id;
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;

		#endregion

        /// <summary>
        /// The class name differs from its table, _eKodySKP; loading and saving go only through
        /// SQLObjectName.
        /// </summary>
        public cKodyKSD(DBGuid sId)
            : base(sId)
		{
		}

        public override string SQLObjectName
        {
            // This string chooses the database object for load, save and permissions, so it must
            // match the real table name.
            get { return "_eKodySKP";  }
        }

		#region Serializace
		/// <summary>
		/// Serialize na serveru
		/// </summary>
		public override void ServerLoad(string Guid)
		{
			// Row zero of table zero is assumed to exist for the Guid given.
			DataSet ObjDataSet=LoadDataset(Guid);

			ID=ObjDataSet.Tables[0].Rows[0]["id"].ToString();
				klasifikace=ObjDataSet.Tables[0].Rows[0]["klasifikace"].ToString();
				kod=ObjDataSet.Tables[0].Rows[0]["kod"].ToString();
				nazev=ObjDataSet.Tables[0].Rows[0]["nazev"].ToString();
				uroven=ObjDataSet.Tables[0].Rows[0]["uroven"].ToString();
				// Parent reference inside the same code list, so levels can form a hierarchy
				// together with uroven.
				eKodySKP_id=ObjDataSet.Tables[0].Rows[0]["eKodySKP_id"].ToString();
            platnostOd = ObjDataSet.Tables[0].Rows[0]["platnostOd"].ToString();
            platnostDo = ObjDataSet.Tables[0].Rows[0]["platnostDo"].ToString();
		}

		/// <summary>
		/// Serialize na serveru
		/// </summary>
		public override void ServerSave()
		{
			// Every column including the validity dates is written back; the row identity comes
			// from FillEmpty.
			DataSetMain dataSet=FillEmpty();

            DataRow ObjRow = dataSet.Tables[0].Rows[0];

				ObjRow["klasifikace"]=klasifikace.Value;
				ObjRow["kod"]=kod.Value;
				ObjRow["nazev"]=nazev.Value;
				ObjRow["uroven"]=uroven.Value;
				ObjRow["eKodySKP_id"]=eKodySKP_id.Value;
            ObjRow["platnostOd"] = platnostOd.Value;
            ObjRow["platnostDo"] = platnostDo.Value;

			SaveDataSet(dataSet);
		}
		#endregion
				/// <summary>
				/// Gets and sets the member 'Klasifikace'
				/// </summary>
				public DBString Klasifikace
				{
					get {return IsAccessRead("klasifikace")? klasifikace:DBString.AccessDeny;}
					set {if (IsAccessWrite("klasifikace")){klasifikace=value;}}
				}
				/// <summary>
				/// Gets and sets the member 'Kod'
				/// </summary>
				public DBString Kod
				{
					// The column name used in the access check must match the row column name
					// exactly, or the check and the data point at different columns.
					get {return IsAccessRead("kod")? kod:DBString.AccessDeny;}
					set {if (IsAccessWrite("kod")){kod=value;}}
				}
				/// <summary>
				/// Gets and sets the member 'Nazev'
				/// </summary>
				public DBString Nazev
				{
					get {return IsAccessRead("nazev")? nazev:DBString.AccessDeny;}
					set {if (IsAccessWrite("nazev")){nazev=value;}}
				}
				/// <summary>
				/// Gets and sets the member 'Uroven'
				/// </summary>
				public DBString Uroven
				{
					get {return IsAccessRead("uroven")? uroven:DBString.AccessDeny;}
					set {if (IsAccessWrite("uroven")){uroven=value;}}
				}
				/// <summary>
				/// Gets and sets the member 'eKodySKP_id'
				/// </summary>
				public DBGuid EKodySKP_id
				{
					get {return IsAccessRead("eKodySKP_id")? eKodySKP_id:DBGuid.AccessDeny;}
					set {if (IsAccessWrite("eKodySKP_id")){eKodySKP_id=value;}}
				}


        #region Platnost od do

    public DBDateTime PlatnostOd
    {
        // A denied read gives AccessDeny and a denied write keeps the old date without any error.
        get { return IsAccessRead("platnostOd") ? platnostOd : DBDateTime.AccessDeny; }
        set { if (IsAccessWrite("platnostOd")) { platnostOd = value; } }
    }

    public DBDateTime PlatnostDo
    {
        get { return IsAccessRead("platnostDo") ? platnostDo : DBDateTime.AccessDeny; }
        set { if (IsAccessWrite("platnostDo")) { platnostDo = value; } }
    }

        #endregion
	}
}
