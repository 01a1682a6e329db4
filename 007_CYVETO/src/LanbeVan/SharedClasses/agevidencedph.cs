/*
 * Gathers the DPH evidence pieces used by other code: the DataForm value type for one entry, the
 * TypDokladu and TypDane enums, and four grid column arrays of 17 entries matched by position. It
 * also holds a row check that blocks saving, and a drop-down list class. SqlNames is the only
 * column method with inputs. The caller supplies the expression for the document number column and
 * the document type, whose enum member name is pasted into the SQL as a table and column name.
 * IsTypDaneFillInRows reads a DataTable of document rows and reports to the user through a message
 * box.
 */
using System;
using System.Collections.Generic;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Ciselniky;
using CYVETO.LanbeVan.SharedClasses;
using CYVETO.WinControls;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgEvidenceDPH
    {


        #region "struktury"

        /// <summary>
        /// A value type that groups the amounts, date, tax type, object id, period, type, document
        /// number and flags of one entry. Copies are independent, so setting a property on a copy
        /// leaves the original unchanged.
        /// </summary>
        public struct DataForm
        {
            private DBDecimal castkaZaklad;
            private DBDecimal castkaDPH;
            private DBDateTime duzp;
            private TypDane typDane;
            private DBGuid cObject_id;
            private DBString obdobi;
            private DBString typ;
            private DBString cisloDokladu;


            private TypDokladu typDokladu;

            /// <summary>
            /// jenSuma and castkaCelkem are exposed through JenSuma and CastkaCelkem with a plain
            /// get and set, like every field except typDokladu.
            /// </summary>
            private DBBool jenSuma;
            private DBDecimal castkaCelkem;


            /// <summary>
            /// The parameter order differs from the field order: cisloDokladu and typDokladu come
            /// before typ, so callers passing arguments by position must follow this signature.
            /// Callers can set TypDokladu only here, because its setter is private. new DataForm()
            /// leaves every field at its default value.
            /// </summary>
            public DataForm(DBDecimal castkaZaklad, DBDecimal castkaDPH, DBDateTime duzp, TypDane typDane, DBGuid cObject_id, DBString obdobi, DBString cisloDokladu, TypDokladu typDokladu, DBString typ, DBBool jenSuma, DBDecimal castkaCelkem)
            {
                this.castkaZaklad = castkaZaklad;
                this.castkaDPH = castkaDPH;
                this.duzp = duzp;
                this.typDane = typDane;
                this.cObject_id = cObject_id;
                this.obdobi = obdobi;
                this.cisloDokladu = cisloDokladu;
                this.typDokladu = typDokladu;
                this.typ = typ;
                this.jenSuma = jenSuma;
                this.castkaCelkem = castkaCelkem;
            }
            public DBBool JenSuma
            {
                get { return jenSuma; }
                set { jenSuma = value; }
            }
            public DBDecimal CastkaCelkem
            {
                get { return castkaCelkem; }
                set { castkaCelkem = value; }
            }



            public DBDecimal CastkaZaklad
            {
                get { return castkaZaklad; }
                set { castkaZaklad = value; }
            }

            public DBDecimal CastkaDPH
            {
                get { return castkaDPH; }
                set { castkaDPH = value; }
            }

            public DBDateTime Duzp
            {
                get { return duzp; }
                set { duzp = value; }
            }

            public TypDane TypDane
            {
                get { return typDane; }
                set { typDane = value; }
            }

            public DBGuid CObject_id
            {
                get { return cObject_id; }
                set { cObject_id = value; }
            }

            public DBString Obdobi
            {
                get { return obdobi; }
                set { obdobi = value; }
            }

            public DBString Typ
            {
                get { return typ; }
                set { typ = value; }
            }

            public DBString CisloDokladu
            {
                get { return cisloDokladu; }
                set { cisloDokladu = value; }
            }

            /// <summary>
            /// Read-only to callers: once built, a DataForm keeps the document type passed to its
            /// constructor.
            /// </summary>
            public TypDokladu TypDokladu
            {
                get { return typDokladu; }
                private set { typDokladu = value; }
            }

        }

        #endregion


        #region "Enumerace"

        /// <summary>
        /// Výčet typů dokladů
        /// </summary>
        public enum TypDokladu
        {
            /// <summary>
            /// Member names also serve as database names: SqlNames builds dbo.&lt;name&gt;,
            /// dbo.&lt;name&gt;Object and the column [&lt;name&gt;_id] from ToString(), so renaming
            /// a member changes the SQL it produces. cZaznamniPovinnost also passes
            /// cFaPrijatyDoklad by name to DropDownSeznam.
            /// </summary>
            cFaPrijatyDoklad = 0,
            cFaVydanyDoklad = 1,
            cPlatebniKalendar = 2,
            cPKDoklad = 3,
            cUTInterniDoklad = 4
        };

        public enum TypDane
        {
            /// <summary>
            /// The explicit values 0 and 1 line up with the first two TypDokladu members, but the
            /// two enums are separate types and need a cast to convert.
            /// </summary>
            PrijatyDoklad = 0,
            VydanyDoklad = 1
        };

        #endregion 

        #region "Metody"

        /// <summary>
        /// Metoda vráti pole s názvy pripojovaných prvkov do merania SqlNames kde prebieha merachine prepojanie
        /// </summary>
        /// <returns></returns>
        public static string[] DataSetNames()
        {
            // Lists 17 data column names. Position i pairs with the entry at the same index in
            // SqlNames, PublicNames and GuidsProPravo, and GuidsProPravo returns exactly this
            // list.
            List<string> vratit = new List<string>(new string[] { "cisloDokladu",
                                                                  "typDokladu_doklad",
                                                                  "typDokladu", 
                                                                  "druhDoklad",
                                                                  "castkaZaklad",
                                                                  "castkaDPH",
                                                                  "duzp",
                                                                  "obdobiDPH",
                                                                  "storno",
                                                                  "poznamka",
                                                                  "sazbaDPHTyp_kod",
                                                                  "sazbaDPHTyp_nazev",
                                                                  "sazba",
                                                                  "cisloZalohy",
                                                                  "rozdilZaloh",
                                                                  "rozdilZaklad",
                                                                  "rozdilDPH"});


            return vratit.ToArray();
        }

        /// <summary>
        /// Metoda vráti pole s nazvami súperených reťazcov sprístupnených via SQL
        /// </summary>
        /// <returns></returns>
        public static string[] SqlNames(string cisloDokladuGrid, TypDokladu typDokladu)
        {


            // cisloDokladuGrid goes in unchanged at index 0, so the caller decides how the
            // document number is shown. The last three expressions give 0 when DPH_Z has no source
            // object, because a NULL id cast to text becomes ''. Otherwise rozdilZaloh is the
            // source document's summed castkaBezDph minus the castkaBezDph already linked from it
            // to this document in the <type>Object table, so 1000 minus 400 gives 600.
            // rozdilZaklad and rozdilDPH add the source's cFaDPHZdroj totals of castkaZaklad or
            // castkaDPH to the linked Object totals. The inner IsNull calls count missing values
            // and empty sets as 0.
            List<string> vratit = new List<string>(new string[] { cisloDokladuGrid,
                                                                  "DOKL.typ",
                                                                  "DPH_Z.[typDokladu]",
                                                                  "DOKL_DRUH.kod",
                                                                  "DPH_Z.castkaZaklad",
                                                                  "DPH_Z.castkaDPH",
                                                                  "DPH_Z.duzp",
                                                                  "DPH_Z.obdobiDPH",
                                                                  "DPH_Z.storno",
                                                                  "DPH_Z.poznamka",
                                                                  "DPH_TYP.kod",
                                                                  "DPH_TYP.[nazev]",
                                                                  "SAZBA_DPH.[sazba]",
                                                                  "case IsNull(DPH_Z.[cObject_Name_Zdroj],'') " + //když se jedná o nevedeném zdroji
                                                                      " when 'cFaPrijatyDoklad' then dbo.fnc_cisloFakturyZobraz(DOKL_ZAL_PF.[cislo]) " +
                                                                      " when 'cFaVydanyDoklad' then dbo.fnc_cisloFakturyZobraz(DOKL_ZAL_VF.[cislo]) " +
                                                                      "end",
                                                                  "case IsNull(cast(DPH_Z.[cObject_id_Zdroj] as varchar(36)),'') " + //když se jedná o nevedeném zdroji
	                                                                  " when '' then 0 " +
	                                                                  " else (select IsNull(Sum(IsNull([castkaBezDph],0)),0) from dbo." + typDokladu.ToString() + 
			                                                                  " where [id]=DPH_Z.[cObject_id_Zdroj]) " +
			                                                                  " - (select IsNull(Sum(IsNull([castkaBezDph],0)),0) from dbo."+
                                                                              typDokladu.ToString() + "Object " +
			                                                                  " where [cObject_id]=DPH_Z.[cObject_id_Zdroj] and [" + typDokladu.ToString() + "_id] = DPH_Z.[cObject_id] " +
			                                                                  ") " +
	                                                                  "end ",
                                                                  "case IsNull(cast(DPH_Z.[cObject_id_Zdroj] as varchar(36)),'') " + //když se jedná o nevedeném zdroji
	                                                                  " when '' then 0 " +
	                                                                  " else (select IsNull(Sum(IsNull([castkaZaklad],0)),0) from dbo.cFaDPHZdroj " +
			                                                                  " where [cObject_id_Zdroj]=DPH_Z.[cObject_id_Zdroj]) " +
			                                                                  "+ (select IsNull(Sum(IsNull([castkaBezDph],0)),0) from dbo." + 
                                                                              typDokladu.ToString() + "Object " +
			                                                                  " where [cObject_id]=DPH_Z.[cObject_id_Zdroj] and [" + typDokladu.ToString() + "_id] = DPH_Z.[cObject_id] " +
			                                                                  ") " +
	                                                                  "end",
                                                                  "case IsNull(cast(DPH_Z.[cObject_id_Zdroj] as varchar(36)),'') " + //když se jedná o nevedeném zdroji
	                                                                  " when '' then 0 " +
	                                                                  " else (select IsNull(Sum(IsNull([castkaDPH],0)),0) from dbo.cFaDPHZdroj " +
			                                                                  " where [cObject_id_Zdroj]=DPH_Z.[cObject_id_Zdroj]) " +
			                                                                  "+ (select IsNull(Sum(IsNull([castkaDPH],0)),0) from dbo." +
                                                                              typDokladu.ToString() + "Object " +
			                                                                  " where [cObject_id]=DPH_Z.[cObject_id_Zdroj] and [" + typDokladu.ToString() + "_id] = DPH_Z.[cObject_id] " +
			                                                                  ") " +
	                                                                  "end"});

            // For cPKDoklad the whole list is replaced. typ becomes the constant 'P', druh reads
            // DOKL_DRUH.[kodDruhu] instead of .kod, and the three difference columns become
            // numeric(15,2) zeros, so no <type>Object table is referenced. The count stays at 17.
            if (typDokladu.Equals(TypDokladu.cPKDoklad))
            {
                // The cisloZalohy case is the same in both lists. It formats the source document
                // number from DOKL_ZAL_PF or DOKL_ZAL_VF depending on cObject_Name_Zdroj. Because
                // it has no else branch, any other name, including a NULL turned into '', gives
                // NULL.
                vratit = new List<string>(new string[] { cisloDokladuGrid,
                                                         "'P'",
                                                         "DPH_Z.[typDokladu]",
                                                         "DOKL_DRUH.[kodDruhu]",
                                                         "DPH_Z.castkaZaklad",
                                                         "DPH_Z.castkaDPH",
                                                         "DPH_Z.duzp",
                                                         "DPH_Z.obdobiDPH",
                                                         "DPH_Z.storno",
                                                         "DPH_Z.poznamka",
                                                         "DPH_TYP.kod",
                                                         "DPH_TYP.[nazev]",
                                                         "SAZBA_DPH.[sazba]",
                                                         "case IsNull(DPH_Z.[cObject_Name_Zdroj],'') " + //když se jedná o nevedeném zdroji
                                                            " when 'cFaPrijatyDoklad' then dbo.fnc_cisloFakturyZobraz(DOKL_ZAL_PF.[cislo]) " +
                                                            " when 'cFaVydanyDoklad' then dbo.fnc_cisloFakturyZobraz(DOKL_ZAL_VF.[cislo]) " +
                                                            "end",
                                                         "Cast(0 as numeric(15,2))",
					                                     "Cast(0 as numeric(15,2))",
					                                     "Cast(0 as numeric(15,2))"});
            }

            // Returns 17 expressions for every TypDokladu value.
            return vratit.ToArray();
        }

        /// <summary>
        /// Metoda vráti pole s nazvami prvkov verejnej casti ktori sa pouzivaju pre vyberovacie forumlare (obsahuju iba atributy datovych prvkov)
        /// </summary>
        /// <returns></returns>
        public static string[] PublicNames()
        {
            // Gives 17 captions in DataSetNames order; for example, the 15th, "Nedopárovaná částka
            // základu zálohy", labels rozdilZaloh.
            List<string> vratit = new List<string>(new string[] {              "Číslo dokladu",
                                                                                "Typ dokladu",
                                                                                "Typ dokladu v evidenci DPH",
                                                                                "Druh dokladu",
                                                                                "Částka základ",
                                                                                "Částka DPH",
                                                                                "DUZP",
                                                                                "Období DPH",
                                                                                "Storno",
                                                                                "Poznámka",
                                                                                "Typ daně",
                                                                                "Typ daně název",
                                                                                "Sazba DPH",
                                                                                "Číslo zálohy",
                                                                                "Nedopárovaná částka základu zálohy",
                                                                                "Rozdíl základu v evidenci",
                                                                                "Rozdíl DPH v evidenci"});

            return vratit.ToArray();
        }

        /// <summary>
        /// Metoda vráti pole s názvy datových prvkov, na ktoré je potrebné definovat základné GUIDI pre Evidenciu práv
        /// </summary>
        /// <returns></returns>
        public static string[] GuidsProPravo()
        {
            // Identical to DataSetNames: none of these columns maps to an id column, so each
            // rights entry uses the data column name itself.
            List<string> vratit = new List<string>(new string[] { "cisloDokladu",
                                                                  "typDokladu_doklad",
                                                                  "typDokladu", 
                                                                  "druhDoklad",
                                                                  "castkaZaklad",
                                                                  "castkaDPH",
                                                                  "duzp",
                                                                  "obdobiDPH",
                                                                  "storno",
                                                                  "poznamka",
                                                                  "sazbaDPHTyp_kod",
                                                                  "sazbaDPHTyp_nazev",
                                                                  "sazba",
                                                                  "cisloZalohy",
                                                                  "rozdilZaloh",
                                                                  "rozdilZaklad",
                                                                  "rozdilDPH"});


            return vratit.ToArray();
        }

        /// <summary>
        /// Returns true when every row of radkyTable has cSazbaDPHTyp_id set. Otherwise it collects
        /// the cisloRadku values of the rows without it, shows them in a message box and returns
        /// false. For example, rows 3 and 7 without a tax type give "Řádky dokladu číslo : [3] [7]
        /// " followed by the plural wording. The table needs both columns, since DataTable.Select
        /// throws for an unknown column name. An empty table returns true.
        /// </summary>
        public static bool IsTypDaneFillInRows(System.Data.DataTable radkyTable)
        {
            // In DataTable expression syntax, "is null" also matches DBNull values in the column.
            System.Data.DataRow[] radekPolozkyArray = radkyTable.Select("cSazbaDPHTyp_id is null");
            string cislaRadku = "";
            foreach (System.Data.DataRow radekPolozky in radekPolozkyArray)
            {
                cislaRadku += "[" + radekPolozky["cisloRadku"].ToString() + "] ";
            }

            // Each matched row adds at least "[] ", so a non-empty string here means at least one
            // row lacks a tax type.
            if (!(string.IsNullOrEmpty(cislaRadku)))
            {
                // More than one row selects the plural wording; exactly one selects the singular.
                if (radekPolozkyArray.Length > 1)
                {
                    cislaRadku = String.Format("Řádky dokladu číslo : {0}" + "\nnemají zadaný typ daně DPH." + "\nDoklad nelze uložit.", cislaRadku);
                }
                else
                {
                    cislaRadku = String.Format("Řádek dokladu číslo : {0}" + "\nnemá zadaný typ daně DPH." + "\nDoklad nelze uložit.", cislaRadku);
                }

                // The message is shown before returning, so callers only need to stop the save
                // when the result is false.
                AvMessageBox.Show(cislaRadku,
                  "Info",
                  System.Windows.Forms.MessageBoxButtons.OK,
                  System.Windows.Forms.MessageBoxIcon.Information);
                return false;
            }
            return true;

        } 
            
        #endregion



        /// <summary>
        /// A drop-down whose items are copied from a DropDownSeznam built with "cFaPrijatyDoklad"
        /// and "zaznamniPovinnost". The constructor fixes these arguments, so every instance gets
        /// the same items.
        /// </summary>
        public class cZaznamniPovinnost : DropDownSeznam
        {
            public cZaznamniPovinnost()
            {
                // The items are taken from a temporary list; the temporary DropDownSeznam itself
                // is not kept.
                this.Items = (new DropDownSeznam(AgEvidenceDPH.TypDokladu.cFaPrijatyDoklad.ToString(), "zaznamniPovinnost")).Items;
            }
        }

    }
}
