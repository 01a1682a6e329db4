namespace CYVETO.EDS.Ciselniky
{
    using System;
    using System.Data;
    using CYVETO.Sys.Data;
    using CYVETO.CYVETOFramework;
    using CYVETO.EDS.Base;
    /// <summary>
    /// Models the physical table 'eKodyOdvetvoveTrideni'
    /// </summary>
    [Serializable]
    public class cKodyOdvetvoveTrideni : cIsprofinCommunication
    {
        #region Members

        /// <summary>
        /// Hold the value of the column 'KodOdvetvi'
        /// </summary>
        private DBString kodOdvetvi;
        /// <summary>
        /// Hold the value of the column 'NazevOdvetvi'
        /// </summary>
        private DBString nazevOdvetvi;
        /// <summary>
        /// Hold the value of the column 'Uroven'
        /// </summary>
        private DBString uroven;
        /// <summary>
        /// Hold the value of the column 'Rok'
        /// </summary>
        private DBInt rok;
        /// <summary>
        /// Hold the value of the column 'eKodyOdvetvoveTrideni_id'
        /// </summary>
        private DBGuid eKodyOdvetvoveTrideni_id;
        /// <summary>
        /// Hold the value of the column 'eKodySystemovyRok_id'
        /// </summary>
        private DBGuid eKodySystemovyRok_id;
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;
        #endregion

        /// <summary>
        /// The record starts empty; ServerLoad assigns every field, including the id.
        /// </summary>
        public cKodyOdvetvoveTrideni(DBGuid sId):base(sId)
        {
        }

        /// <summary>
        /// Name of the database object this record loads from and saves to; the base class uses it
        /// for both.
        /// </summary>
        public override string SQLObjectName
        {
            get { return "_eKodyOdvetvoveTrideni";  }
        }

        #region Serializace

        /// <summary>
        /// Serialize na serveru
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            // Reads row zero of table zero, so an id with no matching row makes this load fail.
            DataSet ObjDataSet=LoadDataset(Guid);

            // The id is set before the data columns so the record is identified even if a later
            // column read fails.
            ID=ObjDataSet.Tables[0].Rows[0]["id"].ToString();
				kodOdvetvi=ObjDataSet.Tables[0].Rows[0]["kodOdvetvi"].ToString();
				nazevOdvetvi=ObjDataSet.Tables[0].Rows[0]["nazevOdvetvi"].ToString();
				uroven=ObjDataSet.Tables[0].Rows[0]["uroven"].ToString();
				// Year is read as text and converted implicitly to DBInt, so a non-numeric or
				// empty value depends on that conversion.
				rok=ObjDataSet.Tables[0].Rows[0]["rok"].ToString();
				// Self-reference to another row of the same code list, stored as a Guid.
				eKodyOdvetvoveTrideni_id=ObjDataSet.Tables[0].Rows[0]["eKodyOdvetvoveTrideni_id"].ToString();
				eKodySystemovyRok_id=ObjDataSet.Tables[0].Rows[0]["eKodySystemovyRok_id"].ToString();
				platnostOd = ObjDataSet.Tables[0].Rows[0]["platnostOd"].ToString();
				platnostDo = ObjDataSet.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        /// <summary>
        /// Serialize na serveru
        /// </summary>
        public override void ServerSave()
        {
            // Save writes every data column of the single row from FillEmpty; the id column is
            // left to that method.
            DataSetMain dataSet=FillEmpty();

            DataRow ObjRow=dataSet.Tables[0].Rows[0];

				ObjRow["kodOdvetvi"]=kodOdvetvi.Value;
				ObjRow["nazevOdvetvi"]=nazevOdvetvi.Value;
				ObjRow["uroven"]=uroven.Value;
				// The Value of each DB wrapper is what reaches the DataRow, so an unset wrapper
				// decides what gets stored for that column.
				ObjRow["rok"]=rok.Value;
				ObjRow["eKodyOdvetvoveTrideni_id"]=eKodyOdvetvoveTrideni_id.Value;
				ObjRow["eKodySystemovyRok_id"]=eKodySystemovyRok_id.Value;

            ObjRow["platnostOd"] = platnostOd.Value;
            ObjRow["platnostDo"] = platnostDo.Value;

            SaveDataSet(dataSet);
        }
        #endregion
			/// <summary>
/// Gets and sets the member 'KodOdvetvi'
/// </summary>
public DBString KodOdvetvi
{
	get {return IsAccessRead("kodOdvetvi")? kodOdvetvi:DBString.AccessDeny;}
	set {if (IsAccessWrite("kodOdvetvi")){kodOdvetvi =value;}}
}

/// <summary>
/// Gets and sets the member 'NazevOdvetvi'
/// </summary>
public DBString NazevOdvetvi
{
	get {return IsAccessRead("nazevOdvetvi")? nazevOdvetvi:DBString.AccessDeny;}
	set {if (IsAccessWrite("nazevOdvetvi")){nazevOdvetvi =value;}}
}

/// <summary>
/// Gets and sets the member 'Uroven'
/// </summary>
public DBString Uroven
{
	get {return IsAccessRead("uroven")? uroven:DBString.AccessDeny;}
	set {if (IsAccessWrite("uroven")){uroven =value;}}
}

/// <summary>
/// Gets and sets the member 'Rok'
/// </summary>
public DBInt Rok
{
	// The access check uses the column name in the exact case used for the row columns, so
	// renaming one side breaks the permission lookup.
	get {return IsAccessRead("rok")? rok:DBInt.AccessDeny;}
	set {if (IsAccessWrite("rok")){rok =value;}}
}

/// <summary>
/// Gets and sets the member 'EKodyOdvetvoveTrideni_id'
/// </summary>
public DBGuid EKodyOdvetvoveTrideni_id
{
	get {return IsAccessRead("eKodyOdvetvoveTrideni_id")? eKodyOdvetvoveTrideni_id:DBGuid.AccessDeny;}
	set {if (IsAccessWrite("eKodyOdvetvoveTrideni_id")){eKodyOdvetvoveTrideni_id =value;}}
}

/// <summary>
/// Gets and sets the member 'EKodySystemovyRok_id'
/// </summary>
public DBGuid EKodySystemovyRok_id
{
	get {return IsAccessRead("eKodySystemovyRok_id")? eKodySystemovyRok_id:DBGuid.AccessDeny;}
	set {if (IsAccessWrite("eKodySystemovyRok_id")){eKodySystemovyRok_id =value;}}
}
        #region Platnost od do

    public DBDateTime PlatnostOd
    {
        // Same rule as the other fields: a denied read gives AccessDeny and a denied write leaves
        // the value as it was.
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
