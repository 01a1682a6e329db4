/*
 * Historic object persisted to table cZamestnanecLog, with its history in
 * cZamestnanecLogHistoryMDA. It keeps ten fields: one DBGuid, three DBDateTime, four DBString, one
 * DBDecimal and one DBBool. ServerLoadMDA fills the fields from the first row of the loaded
 * dataset, and ServerSaveMDA writes them onto the row from FillEmpty before SaveDataSet. Both
 * methods use the same column names, and any new field must be added to both. Every public
 * property checks rights using its column name as the key.
 */
using System;

namespace CYVETO.VIS
{
   [Serializable]
	public class cZamestnanecLog : CYVETOFramework.SmallHistoricObject
	{
      private CYVETOFramework.DBGuid cZamestnanec_id;
      private CYVETOFramework.DBDateTime prvniPrihlaseni;
      private CYVETOFramework.DBDateTime posledniAktivita;
      private CYVETOFramework.DBString ip;
      private CYVETOFramework.DBString domena;
      private CYVETOFramework.DBString nazevPocitace;
      private CYVETOFramework.DBDateTime casOdhlaseni;
      private CYVETOFramework.DBDecimal korekce;
      private CYVETOFramework.DBString poznamka;
      /// <summary>
      /// This is the only field given an initial value, so a new object saves false here. The other
      /// fields keep their type's default until they are loaded or set.
      /// </summary>
      private CYVETOFramework.DBBool omluvenyPozdniPrichod = false;

		public cZamestnanecLog(CYVETOFramework.DBGuid sId) : base(sId)
      {}

      /// <summary>
      /// These overrides hand fixed settings and table names to the SmallHistoricObject base, and
      /// the save and history logic that reads them lives there.
      /// </summary>
      public override bool NeukladatPokudNeniZjistenaZmena
      {
         get { return true; }
      }

      public override bool UseHistoryVratMaxPoradoveCisloZmeny
      {
         get { return true;}
      }

      public override string SQLObjectNameOfHistory
      {
         get { return "cZamestnanecLogHistoryMDA"; }
      }

      public override string SQLObjectName      
      {
         get { return "cZamestnanecLog"; }   
      }

      /// <summary>
      /// Reads row 0 of table 0, so a dataset with no row throws IndexOutOfRangeException. Each
      /// value goes through ToString, which turns DBNull into an empty string before the assignment
      /// converts it to the field's DB type.
      /// </summary>
      protected override void ServerLoadMDA(string Guid)
      {
         Sys.Data.DataSetMain ret = LoadDataset(Guid);
         // ID comes from the "id" column; the save side does not write ID itself.
         ID = ret.Tables[0].Rows[0]["id"].ToString();
         this.cZamestnanec_id = ret.Tables[0].Rows[0]["cZamestnanec_id"].ToString();
         this.prvniPrihlaseni = ret.Tables[0].Rows[0]["prvniPrihlaseni"].ToString();
         this.posledniAktivita = ret.Tables[0].Rows[0]["posledniAktivita"].ToString();
         this.ip = ret.Tables[0].Rows[0]["ip"].ToString();
         this.domena = ret.Tables[0].Rows[0]["domena"].ToString();
         this.nazevPocitace = ret.Tables[0].Rows[0]["nazevPocitace"].ToString();
         this.casOdhlaseni = ret.Tables[0].Rows[0]["casOdhlaseni"].ToString();
         this.korekce = ret.Tables[0].Rows[0]["korekce"].ToString();
         this.poznamka = ret.Tables[0].Rows[0]["poznamka"].ToString();
         this.omluvenyPozdniPrichod = ret.Tables[0].Rows[0]["omluvenyPozdniPrichod"].ToString();
      }

      protected override void ServerSaveMDA()
      {
         // FillEmpty must return a dataset whose first table has at least one row; only row 0 is
         // filled.
         Sys.Data.DataSetMain ds = FillEmpty();
         System.Data.DataRow row = ds.Tables[0].Rows[0];
         // Each wrapper's Value is written to the row, so the column names must match the ones
         // ServerLoadMDA reads.
         row["cZamestnanec_id"] = this.cZamestnanec_id.Value;
         row["prvniPrihlaseni"] = this.prvniPrihlaseni.Value;
         row["posledniAktivita"] = this.posledniAktivita.Value;
         row["ip"] = this.ip.Value;
         row["domena"] = this.domena.Value; 
         row["nazevPocitace"] = this.nazevPocitace.Value;
         row["casOdhlaseni"] = this.casOdhlaseni.Value;
         row["korekce"] = this.korekce.Value;
         row["poznamka"] = this.poznamka.Value;
         row["omluvenyPozdniPrichod"] = this.omluvenyPozdniPrichod.Value;
         SaveDataSet(ds);
      }

      #region Properties

      public CYVETOFramework.DBGuid CZamestnanec_id
      {
         get
         {
            // Read checks use the column name as the key. When access is denied, the getter
            // returns the type's AccessDeny value instead of the stored one.
            if (this.IsAccessRead("cZamestnanec_id")) { return this.cZamestnanec_id; }
            else return CYVETOFramework.DBGuid.AccessDeny;
         }
         set
         {
            // A denied write is dropped without an error, so the stored value stays as it was.
            if (this.IsAccessWrite("cZamestnanec_id")) { this.cZamestnanec_id = value; }
         }
      }

      public CYVETOFramework.DBDateTime PrvniPrihlaseni
      {
         get
         {
            // Same rights pattern as above, with DBDateTime.AccessDeny on a denied read.
            if (this.IsAccessRead("prvniPrihlaseni")) { return this.prvniPrihlaseni; }
            else return CYVETOFramework.DBDateTime.AccessDeny;
         }
         set
         {
            if (this.IsAccessWrite("prvniPrihlaseni")) { this.prvniPrihlaseni = value; }
         }
      }

      /// <summary>
      /// ReadOnly(true) only marks the property for TypeDescriptor consumers such as property
      /// grids; code can still set it, subject to IsAccessWrite.
      /// </summary>
      [System.ComponentModel.ReadOnly(true)]
      public CYVETOFramework.DBDateTime PosledniAktivita
      {
         get
         {
            if (this.IsAccessRead("posledniAktivita")) { return this.posledniAktivita; }
            else return CYVETOFramework.DBDateTime.AccessDeny;
         }
         set
         {
            if (this.IsAccessWrite("posledniAktivita")) { this.posledniAktivita = value; }
         }
      }

      public CYVETOFramework.DBString Ip
      {
         get
         {
            // Rights are checked against "ip", the same key as the column name used in load and
            // save.
            if (this.IsAccessRead("ip")) { return this.ip; }
            else return CYVETOFramework.DBString.AccessDeny;
         }
         set
         {
            if (this.IsAccessWrite("ip")) { this.ip = value; }
         }
      }

      public CYVETOFramework.DBString Domena
      {
         get
         {
            if (this.IsAccessRead("domena")) { return this.domena; }
            else return CYVETOFramework.DBString.AccessDeny;
         }
         set
         {
            if (this.IsAccessWrite("domena")) { this.domena = value; }
         }
      }

      public CYVETOFramework.DBString NazevPocitace
      {
         get
         {
            if (this.IsAccessRead("nazevPocitace")) { return this.nazevPocitace; }
            else return CYVETOFramework.DBString.AccessDeny;
         }
         set
         {
            if (this.IsAccessWrite("nazevPocitace")) { this.nazevPocitace = value; }
         }
      }

      public CYVETOFramework.DBDateTime CasOdhlaseni
      {
         get
         {
            // Same rights pattern as above; a denied read yields DBDateTime.AccessDeny, not the
            // stored time.
            if (this.IsAccessRead("casOdhlaseni")) { return this.casOdhlaseni; }
            else return CYVETOFramework.DBDateTime.AccessDeny;
         }
         set
         {
            if (this.IsAccessWrite("casOdhlaseni")) { this.casOdhlaseni = value; }
         }
      }

      public CYVETOFramework.DBDecimal Korekce
      {
         get
         {
            // A denied read returns DBDecimal.AccessDeny.
            if (this.IsAccessRead("korekce")) { return this.korekce; }
            else return CYVETOFramework.DBDecimal.AccessDeny;
         }
         set
         {
            if (this.IsAccessWrite("korekce")) { this.korekce = value; }
         }
      }

      public CYVETOFramework.DBString Poznamka
      {
         get
         {
            // A denied read returns DBString.AccessDeny.
            if (this.IsAccessRead("poznamka")) { return this.poznamka; }
            else return CYVETOFramework.DBString.AccessDeny;
         }
         set
         {
            if (this.IsAccessWrite("poznamka")) { this.poznamka = value; }
         }
      }

      public CYVETOFramework.DBBool OmluvenyPozdniPrichod
      {
         get
         {
            // A denied read returns DBBool.AccessDeny rather than the stored flag, which starts as
            // false.
            if (this.IsAccessRead("omluvenyPozdniPrichod")) { return this.omluvenyPozdniPrichod; }
            else return CYVETOFramework.DBBool.AccessDeny;
         }
         set
         {
            if (this.IsAccessWrite("omluvenyPozdniPrichod")) { this.omluvenyPozdniPrichod = value; }
         }
      }

      #endregion
	}
}
