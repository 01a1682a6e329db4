/*
 * Represents one history record: the old and new value of a property of some object, with its
 * change number, order, time and user. It is loaded from and saved to the database object named in
 * the constructor. Saving fills an empty dataset, adds the two substitute-user columns when absent
 * and copies the fields in. For cHistoryGeneral it then saves directly and sends the table name as
 * the only extra parameter; for other names it first marks those two columns read-only. Items sort
 * by Poradi.
 */
using System;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using CYVETO.CYVETOFramework;
using System.Data;
using CYVETO.Sys;
using CYVETO.Sys.Data;
using CYVETO.WinControls;
using CYVETO.WinControls.Interfaces;
using System.CodeDom;

namespace CYVETO.CYVETOFramework
{
	[Serializable]
	public class SmallHistoricItem : SmallBaseObject, IComparable
	{
        /// <summary>
        /// The constructor overwrites this with its argument, which then selects the save path in
        /// ServerSave and the parameters in GetAdditionalParams.
        /// </summary>
        string sqlObjectName = "NEVYPLNENO";

		public SmallHistoricItem(DBGuid sId,string sQLObjectName) : 
            base(sId)
		{
			// Time defaults to the server clock at construction; NactiItemZDataRow replaces it
			// with the stored cas.
			Time =  Enviroment.ServerInfo.Now;
            sqlObjectName = sQLObjectName;
		}

        string login_history;
        public string Login_history
        {
            get { return login_history; }
            set { login_history = value; }
        }

        protected override bool checkRights
        {
            get { return false; }
        }

        public override string SQLObjectName
        {
            get { return sqlObjectName; }
        }

		#region serverova cast

		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);
			// Only the first row of the first table is used, so the load must return at least one
			// row.
			DataRow dr = ds.Tables[0].Rows[0];
		
			NactiItemZDataRow(dr);
		}

		public override void ServerSave()
		{
            DataSetMain ObjDataSet = FillEmpty();

            // The table returned by FillEmpty may lack the substitute-user columns. They are added
            // here, the id as Guid and the login with the default string type, so
            // NactiItemDoDataRow can fill them.
            if (!ObjDataSet.Tables[0].Columns.Contains("loginZastupovanyUzivatel"))
            {
                ObjDataSet.Tables[0].Columns.Add("loginZastupovanyUzivatel");
            }
            if (!ObjDataSet.Tables[0].Columns.Contains("cUzivatel_id_zastupovany"))
            {
                ObjDataSet.Tables[0].Columns.Add("cUzivatel_id_zastupovany", typeof(System.Guid));
            }


			DataRow dr = ObjDataSet.Tables[0].Rows[0];
			NactiItemDoDataRow(dr);


            // This comparison ignores case, while GetAdditionalParams compares case-sensitively. A
            // name differing only in case therefore saves directly but still uses the base
            // parameters.
            if (sqlObjectName.ToLower() == "cHistoryGeneral".ToLower())
            {
                SaveDataSet(ObjDataSet);
            }
            else
            {
                serverSaveOld(ObjDataSet);
            }
		}

        /// <summary>
        /// Sets the substitute-user columns read-only after NactiItemDoDataRow has already written
        /// them, then saves.
        /// </summary>
        void serverSaveOld(CYVETO.Sys.Data.DataSetMain ObjDataSet)
        {
            if (ObjDataSet.Tables[0].Columns.Contains("cUzivatel_id_zastupovany"))
            {
                ObjDataSet.Tables[0].Columns["cUzivatel_id_zastupovany"].ReadOnly = true;
            }
            if (ObjDataSet.Tables[0].Columns.Contains("loginZastupovanyUzivatel"))
            {
                ObjDataSet.Tables[0].Columns["loginZastupovanyUzivatel"].ReadOnly = true;
            }
            SaveDataSet(ObjDataSet);
        }

		/// <summary>
		/// The substitute-user and object columns are optional and read only when present. poradi
		/// is assigned to the field directly because Poradi has no setter.
		/// </summary>
		public virtual void NactiItemZDataRow(DataRow dr)
		{
			ID = dr["id"].ToString();
			StaraHodnota = dr["staraHodnota"].ToString();
			NovaHodnota = dr["novaHodnota"].ToString();
			PoradoveCisloZmeny = Convert.ToInt32(dr["PoradoveCisloZmeny"]);
			Property = dr["property"].ToString();
			Time = Convert.ToDateTime(dr["cas"]);
			IDObjektu = dr["idObjektu"].ToString();
			poradi = Convert.ToInt32(dr["poradi"]);
			IDUzivatel = (DBGuid)dr["idUzivatel"].ToString();
            if (dr.Table.Columns.Contains("cUzivatel_id_zastupovany"))
            {
                cUzivatelIdZastupovany = (DBGuid)dr["cUzivatel_id_zastupovany"].ToString();
            }
            if (dr.Table.Columns.Contains("loginZastupovanyUzivatel"))
            {
                loginZastupovany = (DBString)dr["loginZastupovanyUzivatel"].ToString();
            }
			if (dr.Table.Columns.Contains("object"))
			{ 
				tableName = dr["object"].ToString();
			}
		}

        /// <summary>
        /// Old and new values are written only for a new object, so rows that already exist keep
        /// their stored values. When the old value is a DBDecimal, both values are written as
        /// strings with commas turned into dots; for example, "12,5" becomes "12.5". The user
        /// columns come from ServerSession for SessionId, not from IDUzivatel.
        /// </summary>
        public virtual void NactiItemDoDataRow(DataRow dr)
        {
            if (JeToNovyObjekt)
            {
                if (staraHodnota is DBDecimal)
                {
                    // tato podmínka musí být zde kvůli tomu, že nejde udělat
                    // implicit operator DBString => DBDecimal
                    dr["staraHodnota"] = StaraHodnota.ToString().Replace(",", ".");
                    dr["novaHodnota"] = NovaHodnota.ToString().Replace(",", ".");
                }
                else
                {
                    dr["staraHodnota"] = StaraHodnota;
                    dr["novaHodnota"] = NovaHodnota;
                }
            }

            dr["PoradoveCisloZmeny"] = PoradoveCisloZmeny;
            dr["property"] = Property;
            dr["cas"] = Time;
            dr["idObjektu"] = IDObjektu;
            dr["poradi"] = Poradi;
            dr["idUzivatel"] = ServerSession.GetUserID(SessionId).Value;
            if (dr.Table.Columns.Contains("loginZastupovanyUzivatel"))
            {
                dr["loginZastupovanyUzivatel"] = ServerSession.GetUserLoginNameZastupovany(SessionId).Value;
            }

            if (dr.Table.Columns.Contains("cUzivatel_id_zastupovany"))
            {
                dr["cUzivatel_id_zastupovany"] = ServerSession.GetUserIDZastupovany(SessionId).Value;
            }
            
			if (dr.Table.Columns.Contains("object"))
			{ 
				dr["object"] = TableName;
			}

            // The login column takes Login_history when it is non-empty, otherwise the session
            // user's login name.
            if (dr.Table.Columns.Contains("login"))
            {
                if (!String.IsNullOrEmpty(Login_history))
                {
                    dr["login"] = Login_history;
                }
                else
                {
                    dr["login"] = ServerSession.GetUserLoginName(SessionId).Value;
                }
            }
		}

        /// <summary>
        /// For cHistoryGeneral only the object parameter holding tableName is sent. Other names use
        /// the base class parameters instead.
        /// </summary>
        public override Hashtable GetAdditionalParams()
        {
            Hashtable fillParams = new Hashtable();
            if (sqlObjectName == "cHistoryGeneral")
            {
                fillParams.Add("object", tableName);
            }
            else
            {
                fillParams = base.GetAdditionalParams();
            }
            return fillParams;
        }
		#endregion

		#region Vlastnosti
		string idObjektu;
		public string IDObjektu
		{
			get	{return idObjektu;}
			set {idObjektu = value;}
		}

		DBGuid idUzivatel;
		public DBGuid IDUzivatel
		{
			get { return idUzivatel; }
			set { idUzivatel = value; }
		}

        DBGuid cUzivatelIdZastupovany;
        public DBGuid CUzivatelIdZastupovany
        {
            get { return cUzivatelIdZastupovany; }
            set { cUzivatelIdZastupovany = value; }
        }

        DBString loginZastupovany;
        public DBString LoginZastupovany
        {
            get { return loginZastupovany; }
            set { loginZastupovany = value; }
        }

		/// <summary>
		/// The ID property below is declared anew and hides the base member. The base value is
		/// reachable only through BaseID, and NactiItemZDataRow sets the hiding field.
		/// </summary>
		public string BaseID
		{
			get {return base.ID;}
			set {base.ID = value;}
		}

		string id;
		public string ID
		{
			get{return id;}
			set{id =  value;}
		}

		int poradi;
		public int Poradi
		{
			get{return poradi;}
		}

		int poradoveCisloZmeny;
		public int PoradoveCisloZmeny
		{
			get {return poradoveCisloZmeny;}
			set {poradoveCisloZmeny = value;}
		}

		string property;
		public string Property
		{
			get {return property;}
			set {property = value;}
		}

		object tableName;
		public object TableName
		{
			get {return tableName;}
			set {tableName = value;}
		}

		object staraHodnota;
		public object StaraHodnota
		{
			get {return staraHodnota;}
			set {staraHodnota = value;}
		}

		object novaHodnota;
		public object NovaHodnota
		{
			get {return novaHodnota;}
			set {novaHodnota = value;}
		}

		DateTime time;
		public DateTime Time
		{
			get{return time;}
			set{time = value;}
		}
		#endregion

		#region IComparable Members

		static List<string> wrongHistoryInformed = new List<string>();

		/// <summary>
		/// Orders by Poradi ascending, and equal Poradi gives 0. Any argument that is not a
		/// SmallHistoricItem, null included, throws InvalidCastException.
		/// </summary>
		public int CompareTo(Object item)
		{
			int result = 0;
			if(item is SmallHistoricItem)
			{
				SmallHistoricItem dItem = (SmallHistoricItem)item;
				if (this.Poradi > dItem.Poradi)	result = 1;
				if (this.Poradi < dItem.Poradi)	result = -1;
			}
			else
			{
				throw new System.InvalidCastException("Porovnávat se daj pouze dva záznamy stejného typu -> HistoricItem.");
			}
			return result;
		}
		#endregion
	}
}
