/*
 * Maps one row of the database object named by SQLObjectName onto typed fields and exposes each
 * field through an access-checked property. ServerLoad asks the base class for a DataSet by key,
 * reads the first row of its first table column by column, and turns each value into text before
 * storing it in a DBString, DBDateTime or DBGuid field. ServerSave works the other way: it gets a
 * fresh DataSet from FillEmpty, copies each field's Value into the matching column of that set's
 * first row, and passes the set to SaveDataSet. The public properties call IsAccessRead or
 * IsAccessWrite with the column name before they touch a field. ServerLoad and ServerSave use the
 * fields directly, so no access check applies to loading or saving.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;
using CYVETO.Sys.Data;

namespace CYVETO.EDS.Akce
{
  /// <summary>
  /// The attribute lets the runtime serializers write out an instance, including every private
  /// field declared below, provided the field types are themselves serializable.
  /// </summary>
  [Serializable]
  public class cRidiciDokumentaceIdentifikace : cIsprofinCommunication
  {
    /// <summary>
    /// The key goes straight to the base constructor and no field is set here, so each field keeps
    /// its default value until ServerLoad or a property setter assigns it.
    /// </summary>
    public cRidiciDokumentaceIdentifikace(DBGuid sId)
      : base(sId)
    { }
    
    /// <summary>
    /// This is an override, so base-class code that reads SQLObjectName gets this name; nothing in
    /// this class reads it.
    /// </summary>
    public override string SQLObjectName { get { return "_eRidiciDokumentaceIdentifikace"; } }

    /// <summary>
    /// Requires LoadDataset to return a set whose first table has at least one row and every column
    /// named below. With no rows, Rows[0] throws IndexOutOfRangeException; with a missing column,
    /// the DataRow indexer throws ArgumentException. In either case the fields assigned before the
    /// failing line keep their new values and the rest keep their old ones. Only the first row is
    /// read; any further rows are ignored.
    /// </summary>
    public override void ServerLoad(string Guid)
    {
      // The Guid argument is passed through unchanged; this class makes no check on its format or
      // emptiness.
      DataSet tmpDataSet = LoadDataset(Guid);
      // ID is a base member filled from the "id" column. ServerSave never writes "id", so the
      // saved row carries whatever id FillEmpty left in it.
      ID = tmpDataSet.Tables[0].Rows[0]["id"].ToString();
      // Each column value goes through ToString(), so a DBNull column becomes String.Empty before
      // it reaches the field. Each assignment relies on the field type's implicit conversion from
      // string.
      identifikacniCisloEDS = tmpDataSet.Tables[0].Rows[0]["identifikacniCisloEDS"].ToString();
      identifikacniCisloSF = tmpDataSet.Tables[0].Rows[0]["identifikacniCisloSF"].ToString();
      kapitola = tmpDataSet.Tables[0].Rows[0]["kapitola"].ToString();
      vykonovaStruktura = tmpDataSet.Tables[0].Rows[0]["vykonovaStruktura"].ToString();
      nazevProjektu = tmpDataSet.Tables[0].Rows[0]["nazevProjektu"].ToString();
      formaFinancovani = tmpDataSet.Tables[0].Rows[0]["formaFinancovani"].ToString();
      stredisko = tmpDataSet.Tables[0].Rows[0]["stredisko"].ToString();
      kodPriorityProjektu = tmpDataSet.Tables[0].Rows[0]["kodPriorityProjektu"].ToString();
      prioritaSpravceI = tmpDataSet.Tables[0].Rows[0]["prioritaSpravceI"].ToString();
      prioritaSpravceII = tmpDataSet.Tables[0].Rows[0]["prioritaSpravceII"].ToString();
      ucastnikNazev = tmpDataSet.Tables[0].Rows[0]["ucastnikNazev"].ToString();
      ucastnikObchodniJmeno = tmpDataSet.Tables[0].Rows[0]["ucastnikObchodniJmeno"].ToString();
      ucastnikJmeno = tmpDataSet.Tables[0].Rows[0]["ucastnikJmeno"].ToString();
      ucastnikPrijmeni = tmpDataSet.Tables[0].Rows[0]["ucastnikPrijmeni"].ToString();
      ucastnikTitulPred = tmpDataSet.Tables[0].Rows[0]["ucastnikTitulPred"].ToString();
      ucastnikTitulZa = tmpDataSet.Tables[0].Rows[0]["ucastnikTitulZa"].ToString();
      ucastnikStat = tmpDataSet.Tables[0].Rows[0]["ucastnikStat"].ToString();
      ucastnikUlice = tmpDataSet.Tables[0].Rows[0]["ucastnikUlice"].ToString();
      ucastnikCisPopis = tmpDataSet.Tables[0].Rows[0]["ucastnikCisPopis"].ToString();
      ucastnikCisEvid = tmpDataSet.Tables[0].Rows[0]["ucastnikCisEvid"].ToString();
      ucastnikCisOri = tmpDataSet.Tables[0].Rows[0]["ucastnikCisOri"].ToString();
      ucastnikPSC = tmpDataSet.Tables[0].Rows[0]["ucastnikPSC"].ToString();
      ucastnikObec = tmpDataSet.Tables[0].Rows[0]["ucastnikObec"].ToString();
      ucastnikDorucPosta = tmpDataSet.Tables[0].Rows[0]["ucastnikDorucPosta"].ToString();
      ucastnikOkresLAU = tmpDataSet.Tables[0].Rows[0]["ucastnikOkresLAU"].ToString();
      ucastnikOkresLAUNazev = tmpDataSet.Tables[0].Rows[0]["ucastnikOkresLAUNazev"].ToString();
      // Assignments follow the column list one for one. A column renamed in the database has to be
      // renamed here, in ServerSave, and in the matching property key, because all three use the
      // same literal.
      ic = tmpDataSet.Tables[0].Rows[0]["ic"].ToString();
      dic = tmpDataSet.Tables[0].Rows[0]["dic"].ToString();
      rc = tmpDataSet.Tables[0].Rows[0]["rc"].ToString();
      icZahranici = tmpDataSet.Tables[0].Rows[0]["icZahranici"].ToString();
      pravniForma = tmpDataSet.Tables[0].Rows[0]["pravniForma"].ToString();
      cisloUctu = tmpDataSet.Tables[0].Rows[0]["cisloUctu"].ToString();
      kodBanky = tmpDataSet.Tables[0].Rows[0]["kodBanky"].ToString();
      iban = tmpDataSet.Tables[0].Rows[0]["iban"].ToString();
      swift = tmpDataSet.Tables[0].Rows[0]["swift"].ToString();
      kontakt = tmpDataSet.Tables[0].Rows[0]["kontakt"].ToString();
      kontaktTel = tmpDataSet.Tables[0].Rows[0]["kontaktTel"].ToString();
      kontaktFax = tmpDataSet.Tables[0].Rows[0]["kontaktFax"].ToString();
      kontaktEmail = tmpDataSet.Tables[0].Rows[0]["kontaktEmail"].ToString();
      statutar = tmpDataSet.Tables[0].Rows[0]["statutar"].ToString();
      statutarTel = tmpDataSet.Tables[0].Rows[0]["statutarTel"].ToString();
      statutarFax = tmpDataSet.Tables[0].Rows[0]["statutarFax"].ToString();
      statutarEmail = tmpDataSet.Tables[0].Rows[0]["statutarEmail"].ToString();
      statutarFunkce = tmpDataSet.Tables[0].Rows[0]["statutarFunkce"].ToString();
      realizaceCisEvid = tmpDataSet.Tables[0].Rows[0]["realizaceCisEvid"].ToString();
      realizaceCisOri = tmpDataSet.Tables[0].Rows[0]["realizaceCisOri"].ToString();
      realizaceCisPopis = tmpDataSet.Tables[0].Rows[0]["realizaceCisPopis"].ToString();
      realizacePSC = tmpDataSet.Tables[0].Rows[0]["realizacePSC"].ToString();
      realizaceObec = tmpDataSet.Tables[0].Rows[0]["realizaceObec"].ToString();
      realizaceDorucPosta = tmpDataSet.Tables[0].Rows[0]["realizaceDorucPosta"].ToString();
      realizaceUlice = tmpDataSet.Tables[0].Rows[0]["realizaceUlice"].ToString();
      realizaceStat = tmpDataSet.Tables[0].Rows[0]["realizaceStat"].ToString();
      realizaceLinie = tmpDataSet.Tables[0].Rows[0]["realizaceLinie"].ToString();
      alokaceOkresLau = tmpDataSet.Tables[0].Rows[0]["alokaceOkresLau"].ToString();
      okresLauNazev = tmpDataSet.Tables[0].Rows[0]["okresLauNazev"].ToString();
      ksd = tmpDataSet.Tables[0].Rows[0]["ksd"].ToString();
      prilohy = tmpDataSet.Tables[0].Rows[0]["prilohy"].ToString();
      bilanceZobrazeni = tmpDataSet.Tables[0].Rows[0]["bilanceZobrazeni"].ToString();
      paragraf = tmpDataSet.Tables[0].Rows[0]["paragraf"].ToString();
      zapsalDoSystemu = tmpDataSet.Tables[0].Rows[0]["zapsalDoSystemu"].ToString();
      // This is the one date column. ToString() first renders the DateTime using the current
      // thread culture, and the DBDateTime field is then built from that text, so the stored value
      // depends on how DBDateTime converts from string.
      datumZapisu = tmpDataSet.Tables[0].Rows[0]["datumZapisu"].ToString();
      zapsanoNaZaklade = tmpDataSet.Tables[0].Rows[0]["zapsanoNaZaklade"].ToString();
      // The only Guid-typed column besides ID is also read as text, then converted into the DBGuid
      // field through its string conversion.
      eRidiciDokumentace_id = tmpDataSet.Tables[0].Rows[0]["eRidiciDokumentace_id"].ToString();
    }
    
    /// <summary>
    /// Builds the row from an empty set on each call rather than editing the set ServerLoad read.
    /// The row from FillEmpty is filled in place and the whole set is then handed to SaveDataSet.
    /// </summary>
    public override void ServerSave()
    {
      // FillEmpty has to supply a set whose first table already holds a row, because the next line
      // takes Rows[0] and throws IndexOutOfRangeException when the collection is empty.
      DataSetMain tmpDataSet = FillEmpty();
      // Only this first row is written. Any other rows in the set reach SaveDataSet as FillEmpty
      // left them.
      DataRow tmpRow = tmpDataSet.Tables[0].Rows[0];
      // Columns are set with the same names and in the same order that ServerLoad reads them,
      // except "id". A name missing from the table makes the DataRow indexer throw
      // ArgumentException, and the set is then never saved.
      tmpRow["identifikacniCisloEDS"] = identifikacniCisloEDS.Value;
      tmpRow["identifikacniCisloSF"] = identifikacniCisloSF.Value;
      tmpRow["kapitola"] = kapitola.Value;
      tmpRow["vykonovaStruktura"] = vykonovaStruktura.Value;
      tmpRow["nazevProjektu"] = nazevProjektu.Value;
      tmpRow["formaFinancovani"] = formaFinancovani.Value;
      tmpRow["stredisko"] = stredisko.Value;
      tmpRow["kodPriorityProjektu"] = kodPriorityProjektu.Value;
      tmpRow["prioritaSpravceI"] = prioritaSpravceI.Value;
      tmpRow["prioritaSpravceII"] = prioritaSpravceII.Value;
      tmpRow["ucastnikNazev"] = ucastnikNazev.Value;
      tmpRow["ucastnikObchodniJmeno"] = ucastnikObchodniJmeno.Value;
      tmpRow["ucastnikJmeno"] = ucastnikJmeno.Value;
      tmpRow["ucastnikPrijmeni"] = ucastnikPrijmeni.Value;
      tmpRow["ucastnikTitulPred"] = ucastnikTitulPred.Value;
      tmpRow["ucastnikTitulZa"] = ucastnikTitulZa.Value;
      tmpRow["ucastnikStat"] = ucastnikStat.Value;
      tmpRow["ucastnikUlice"] = ucastnikUlice.Value;
      tmpRow["ucastnikCisPopis"] = ucastnikCisPopis.Value;
      tmpRow["ucastnikCisEvid"] = ucastnikCisEvid.Value;
      tmpRow["ucastnikCisOri"] = ucastnikCisOri.Value;
      tmpRow["ucastnikPSC"] = ucastnikPSC.Value;
      tmpRow["ucastnikObec"] = ucastnikObec.Value;
      tmpRow["ucastnikDorucPosta"] = ucastnikDorucPosta.Value;
      tmpRow["ucastnikOkresLAU"] = ucastnikOkresLAU.Value;
      tmpRow["ucastnikOkresLAUNazev"] = ucastnikOkresLAUNazev.Value;
      // Each value written is the object that the field's Value returns, not the text ServerLoad
      // used. The DataRow checks that object against the column type and throws ArgumentException
      // if it cannot be stored.
      tmpRow["ic"] = ic.Value;
      tmpRow["dic"] = dic.Value;
      tmpRow["rc"] = rc.Value;
      tmpRow["icZahranici"] = icZahranici.Value;
      tmpRow["pravniForma"] = pravniForma.Value;
      tmpRow["cisloUctu"] = cisloUctu.Value;
      tmpRow["kodBanky"] = kodBanky.Value;
      tmpRow["iban"] = iban.Value;
      tmpRow["swift"] = swift.Value;
      tmpRow["kontakt"] = kontakt.Value;
      tmpRow["kontaktTel"] = kontaktTel.Value;
      tmpRow["kontaktFax"] = kontaktFax.Value;
      tmpRow["kontaktEmail"] = kontaktEmail.Value;
      tmpRow["statutar"] = statutar.Value;
      tmpRow["statutarTel"] = statutarTel.Value;
      tmpRow["statutarFax"] = statutarFax.Value;
      tmpRow["statutarEmail"] = statutarEmail.Value;
      tmpRow["statutarFunkce"] = statutarFunkce.Value;
      tmpRow["realizaceCisEvid"] = realizaceCisEvid.Value;
      tmpRow["realizaceCisOri"] = realizaceCisOri.Value;
      tmpRow["realizaceCisPopis"] = realizaceCisPopis.Value;
      tmpRow["realizacePSC"] = realizacePSC.Value;
      tmpRow["realizaceObec"] = realizaceObec.Value;
      tmpRow["realizaceDorucPosta"] = realizaceDorucPosta.Value;
      tmpRow["realizaceUlice"] = realizaceUlice.Value;
      tmpRow["realizaceStat"] = realizaceStat.Value;
      tmpRow["realizaceLinie"] = realizaceLinie.Value;
      tmpRow["alokaceOkresLau"] = alokaceOkresLau.Value;
      tmpRow["okresLauNazev"] = okresLauNazev.Value;
      tmpRow["ksd"] = ksd.Value;
      tmpRow["prilohy"] = prilohy.Value;
      tmpRow["bilanceZobrazeni"] = bilanceZobrazeni.Value;
      tmpRow["paragraf"] = paragraf.Value;
      tmpRow["zapsalDoSystemu"] = zapsalDoSystemu.Value;
      // The DBDateTime's Value goes into the row as an object. On load this column passes through
      // ToString(), but on save no text step takes place.
      tmpRow["datumZapisu"] = datumZapisu.Value;
      tmpRow["zapsanoNaZaklade"] = zapsanoNaZaklade.Value;
      // The DBGuid's Value is written the same way. Like every assignment here, it runs before
      // SaveDataSet, so a failure at any column leaves the database untouched.
      tmpRow["eRidiciDokumentace_id"] = eRidiciDokumentace_id.Value;
      // Persisting happens only here, after every column has been assigned.
      SaveDataSet(tmpDataSet);
    }
    
    /// <summary>
    /// Each field name equals its column name and its access key. ServerLoad and ServerSave reach
    /// these fields directly, while outside code reaches them only through the guarded properties
    /// below.
    /// </summary>
    private DBString identifikacniCisloEDS;
    private DBString identifikacniCisloSF;
    private DBString kapitola;
    private DBString vykonovaStruktura;
    private DBString nazevProjektu;
    private DBString formaFinancovani;
    private DBString stredisko;
    private DBString kodPriorityProjektu;
    private DBString prioritaSpravceI;
    private DBString prioritaSpravceII;
    private DBString ucastnikNazev;
    private DBString ucastnikObchodniJmeno;
    private DBString ucastnikJmeno;
    private DBString ucastnikPrijmeni;
    private DBString ucastnikTitulPred;
    private DBString ucastnikTitulZa;
    private DBString ucastnikStat;
    private DBString ucastnikUlice;
    private DBString ucastnikCisPopis;
    private DBString ucastnikCisEvid;
    private DBString ucastnikCisOri;
    private DBString ucastnikPSC;
    private DBString ucastnikObec;
    private DBString ucastnikDorucPosta;
    private DBString ucastnikOkresLAU;
    private DBString ucastnikOkresLAUNazev;
    private DBString ic;
    private DBString dic;
    private DBString rc;
    private DBString icZahranici;
    private DBString pravniForma;
    private DBString cisloUctu;
    private DBString kodBanky;
    private DBString iban;
    private DBString swift;
    private DBString kontakt;
    private DBString kontaktTel;
    private DBString kontaktFax;
    private DBString kontaktEmail;
    private DBString statutar;
    private DBString statutarTel;
    private DBString statutarFax;
    private DBString statutarEmail;
    private DBString statutarFunkce;
    private DBString realizaceCisEvid;
    private DBString realizaceCisOri;
    private DBString realizaceCisPopis;
    private DBString realizacePSC;
    private DBString realizaceObec;
    private DBString realizaceDorucPosta;
    private DBString realizaceUlice;
    private DBString realizaceStat;
    private DBString realizaceLinie;
    private DBString alokaceOkresLau;
    private DBString okresLauNazev;
    private DBString ksd;
    private DBString prilohy;
    private DBString bilanceZobrazeni;
    private DBString paragraf;
    private DBString zapsalDoSystemu;
    /// <summary>
    /// This is the only DBDateTime field, so its property returns DBDateTime.AccessDeny, not
    /// DBString.AccessDeny, when a read is denied.
    /// </summary>
    private DBDateTime datumZapisu;
    private DBString zapsanoNaZaklade;
    /// <summary>
    /// This is the only DBGuid field. It is loaded from text like the others and saved through its
    /// Value.
    /// </summary>
    private DBGuid eRidiciDokumentace_id;

    /// <summary>
    /// Every property follows this pattern. A read returns the field only when IsAccessRead accepts
    /// the column-name key, and otherwise returns the AccessDeny value of the field's type. A
    /// refused write is dropped without any exception, so the setter gives the caller no sign of
    /// whether the value was stored.
    /// </summary>
    public DBString IdentifikacniCisloEDS
    {
        get { if(IsAccessRead("identifikacniCisloEDS")) return identifikacniCisloEDS;
        return DBString.AccessDeny; }
        // When IsAccessWrite returns true, any value is stored as given, even an AccessDeny value
        // taken from another property, because nothing here checks it.
        set { if(IsAccessWrite("identifikacniCisloEDS")) identifikacniCisloEDS = value; }
    }

    /// <summary>
    /// Example: with read allowed and write refused, assigning IdentifikacniCisloSF leaves the old
    /// field in place, and the next read returns that old value, not the one just set.
    /// </summary>
    public DBString IdentifikacniCisloSF
    {
        get { if(IsAccessRead("identifikacniCisloSF")) return identifikacniCisloSF;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("identifikacniCisloSF")) identifikacniCisloSF = value; }
    }

    /// <summary>
    /// Reads and writes are checked separately, so a key can be readable but not writable, or the
    /// other way round. A write-only key stores values that ServerSave persists but that the getter
    /// shows only as AccessDeny.
    /// </summary>
    public DBString Kapitola
    {
        get { if(IsAccessRead("kapitola")) return kapitola;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("kapitola")) kapitola = value; }
    }

    public DBString VykonovaStruktura
    {
        get { if(IsAccessRead("vykonovaStruktura")) return vykonovaStruktura;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("vykonovaStruktura")) vykonovaStruktura = value; }
    }

    public DBString NazevProjektu
    {
        get { if(IsAccessRead("nazevProjektu")) return nazevProjektu;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("nazevProjektu")) nazevProjektu = value; }
    }

    public DBString FormaFinancovani
    {
        get { if(IsAccessRead("formaFinancovani")) return formaFinancovani;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("formaFinancovani")) formaFinancovani = value; }
    }

    public DBString Stredisko
    {
        get { if(IsAccessRead("stredisko")) return stredisko;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("stredisko")) stredisko = value; }
    }

    public DBString KodPriorityProjektu
    {
        get { if(IsAccessRead("kodPriorityProjektu")) return kodPriorityProjektu;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("kodPriorityProjektu")) kodPriorityProjektu = value; }
    }

    public DBString PrioritaSpravceI
    {
        get { if(IsAccessRead("prioritaSpravceI")) return prioritaSpravceI;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("prioritaSpravceI")) prioritaSpravceI = value; }
    }

    public DBString PrioritaSpravceII
    {
        get { if(IsAccessRead("prioritaSpravceII")) return prioritaSpravceII;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("prioritaSpravceII")) prioritaSpravceII = value; }
    }

    /// <summary>
    /// Each participant property checks its own key, so access is decided per column. For instance,
    /// if UcastnikJmeno is readable and UcastnikPrijmeni is not, the two getters return the stored
    /// value and DBString.AccessDeny for the same loaded row.
    /// </summary>
    public DBString UcastnikNazev
    {
        get { if(IsAccessRead("ucastnikNazev")) return ucastnikNazev;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("ucastnikNazev")) ucastnikNazev = value; }
    }

    public DBString UcastnikObchodniJmeno
    {
        get { if(IsAccessRead("ucastnikObchodniJmeno")) return ucastnikObchodniJmeno;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("ucastnikObchodniJmeno")) ucastnikObchodniJmeno = value; }
    }

    public DBString UcastnikJmeno
    {
        get { if(IsAccessRead("ucastnikJmeno")) return ucastnikJmeno;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("ucastnikJmeno")) ucastnikJmeno = value; }
    }

    public DBString UcastnikPrijmeni
    {
        get { if(IsAccessRead("ucastnikPrijmeni")) return ucastnikPrijmeni;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("ucastnikPrijmeni")) ucastnikPrijmeni = value; }
    }

    public DBString UcastnikTitulPred
    {
        get { if(IsAccessRead("ucastnikTitulPred")) return ucastnikTitulPred;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("ucastnikTitulPred")) ucastnikTitulPred = value; }
    }

    public DBString UcastnikTitulZa
    {
        get { if(IsAccessRead("ucastnikTitulZa")) return ucastnikTitulZa;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("ucastnikTitulZa")) ucastnikTitulZa = value; }
    }

    public DBString UcastnikStat
    {
        get { if(IsAccessRead("ucastnikStat")) return ucastnikStat;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("ucastnikStat")) ucastnikStat = value; }
    }

    public DBString UcastnikUlice
    {
        get { if(IsAccessRead("ucastnikUlice")) return ucastnikUlice;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("ucastnikUlice")) ucastnikUlice = value; }
    }

    public DBString UcastnikCisPopis
    {
        get { if(IsAccessRead("ucastnikCisPopis")) return ucastnikCisPopis;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("ucastnikCisPopis")) ucastnikCisPopis = value; }
    }

    public DBString UcastnikCisEvid
    {
        get { if(IsAccessRead("ucastnikCisEvid")) return ucastnikCisEvid;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("ucastnikCisEvid")) ucastnikCisEvid = value; }
    }

    public DBString UcastnikCisOri
    {
        get { if(IsAccessRead("ucastnikCisOri")) return ucastnikCisOri;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("ucastnikCisOri")) ucastnikCisOri = value; }
    }

    public DBString UcastnikPSC
    {
        get { if(IsAccessRead("ucastnikPSC")) return ucastnikPSC;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("ucastnikPSC")) ucastnikPSC = value; }
    }

    public DBString UcastnikObec
    {
        get { if(IsAccessRead("ucastnikObec")) return ucastnikObec;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("ucastnikObec")) ucastnikObec = value; }
    }

    public DBString UcastnikDorucPosta
    {
        get { if(IsAccessRead("ucastnikDorucPosta")) return ucastnikDorucPosta;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("ucastnikDorucPosta")) ucastnikDorucPosta = value; }
    }

    public DBString UcastnikOkresLAU
    {
        get { if(IsAccessRead("ucastnikOkresLAU")) return ucastnikOkresLAU;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("ucastnikOkresLAU")) ucastnikOkresLAU = value; }
    }

    public DBString UcastnikOkresLAUNazev
    {
        get { if(IsAccessRead("ucastnikOkresLAUNazev")) return ucastnikOkresLAUNazev;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("ucastnikOkresLAUNazev")) ucastnikOkresLAUNazev = value; }
    }

    /// <summary>
    /// The key strings here are short lower-case names; like the others, each one is the exact
    /// literal used as the column name in ServerLoad and ServerSave.
    /// </summary>
    public DBString Ic
    {
        get { if(IsAccessRead("ic")) return ic;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("ic")) ic = value; }
    }

    public DBString Dic
    {
        get { if(IsAccessRead("dic")) return dic;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("dic")) dic = value; }
    }

    public DBString Rc
    {
        get { if(IsAccessRead("rc")) return rc;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("rc")) rc = value; }
    }

    public DBString IcZahranici
    {
        get { if(IsAccessRead("icZahranici")) return icZahranici;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("icZahranici")) icZahranici = value; }
    }

    public DBString PravniForma
    {
        get { if(IsAccessRead("pravniForma")) return pravniForma;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("pravniForma")) pravniForma = value; }
    }

    /// <summary>
    /// Setting any of these properties changes only the field. Nothing reaches the database until
    /// ServerSave runs.
    /// </summary>
    public DBString CisloUctu
    {
        get { if(IsAccessRead("cisloUctu")) return cisloUctu;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("cisloUctu")) cisloUctu = value; }
    }

    public DBString KodBanky
    {
        get { if(IsAccessRead("kodBanky")) return kodBanky;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("kodBanky")) kodBanky = value; }
    }

    public DBString Iban
    {
        get { if(IsAccessRead("iban")) return iban;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("iban")) iban = value; }
    }

    public DBString Swift
    {
        get { if(IsAccessRead("swift")) return swift;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("swift")) swift = value; }
    }

    public DBString Kontakt
    {
        get { if(IsAccessRead("kontakt")) return kontakt;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("kontakt")) kontakt = value; }
    }

    public DBString KontaktTel
    {
        get { if(IsAccessRead("kontaktTel")) return kontaktTel;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("kontaktTel")) kontaktTel = value; }
    }

    public DBString KontaktFax
    {
        get { if(IsAccessRead("kontaktFax")) return kontaktFax;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("kontaktFax")) kontaktFax = value; }
    }

    public DBString KontaktEmail
    {
        get { if(IsAccessRead("kontaktEmail")) return kontaktEmail;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("kontaktEmail")) kontaktEmail = value; }
    }

    /// <summary>
    /// Each statutar property guards only its own field, so a denied key does not stop reads or
    /// writes of the neighbouring keys.
    /// </summary>
    public DBString Statutar
    {
        get { if(IsAccessRead("statutar")) return statutar;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("statutar")) statutar = value; }
    }

    public DBString StatutarTel
    {
        get { if(IsAccessRead("statutarTel")) return statutarTel;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("statutarTel")) statutarTel = value; }
    }

    public DBString StatutarFax
    {
        get { if(IsAccessRead("statutarFax")) return statutarFax;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("statutarFax")) statutarFax = value; }
    }

    public DBString StatutarEmail
    {
        get { if(IsAccessRead("statutarEmail")) return statutarEmail;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("statutarEmail")) statutarEmail = value; }
    }

    public DBString StatutarFunkce
    {
        get { if(IsAccessRead("statutarFunkce")) return statutarFunkce;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("statutarFunkce")) statutarFunkce = value; }
    }

    /// <summary>
    /// The realizace properties appear in the same order as their fields, which differs from the
    /// order of the participant address fields above. Code that walks columns by position cannot
    /// assume the two groups line up.
    /// </summary>
    public DBString RealizaceCisEvid
    {
        get { if(IsAccessRead("realizaceCisEvid")) return realizaceCisEvid;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("realizaceCisEvid")) realizaceCisEvid = value; }
    }

    public DBString RealizaceCisOri
    {
        get { if(IsAccessRead("realizaceCisOri")) return realizaceCisOri;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("realizaceCisOri")) realizaceCisOri = value; }
    }

    public DBString RealizaceCisPopis
    {
        get { if(IsAccessRead("realizaceCisPopis")) return realizaceCisPopis;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("realizaceCisPopis")) realizaceCisPopis = value; }
    }

    public DBString RealizacePSC
    {
        get { if(IsAccessRead("realizacePSC")) return realizacePSC;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("realizacePSC")) realizacePSC = value; }
    }

    public DBString RealizaceObec
    {
        get { if(IsAccessRead("realizaceObec")) return realizaceObec;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("realizaceObec")) realizaceObec = value; }
    }

    public DBString RealizaceDorucPosta
    {
        get { if(IsAccessRead("realizaceDorucPosta")) return realizaceDorucPosta;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("realizaceDorucPosta")) realizaceDorucPosta = value; }
    }

    public DBString RealizaceUlice
    {
        get { if(IsAccessRead("realizaceUlice")) return realizaceUlice;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("realizaceUlice")) realizaceUlice = value; }
    }

    public DBString RealizaceStat
    {
        get { if(IsAccessRead("realizaceStat")) return realizaceStat;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("realizaceStat")) realizaceStat = value; }
    }

    public DBString RealizaceLinie
    {
        get { if(IsAccessRead("realizaceLinie")) return realizaceLinie;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("realizaceLinie")) realizaceLinie = value; }
    }

    public DBString AlokaceOkresLau
    {
        get { if(IsAccessRead("alokaceOkresLau")) return alokaceOkresLau;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("alokaceOkresLau")) alokaceOkresLau = value; }
    }

    public DBString OkresLauNazev
    {
        get { if(IsAccessRead("okresLauNazev")) return okresLauNazev;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("okresLauNazev")) okresLauNazev = value; }
    }

    /// <summary>
    /// A denied read returns a value, not an exception, so callers comparing against
    /// DBString.AccessDeny are the only way to tell a denied read from a loaded value.
    /// </summary>
    public DBString Ksd
    {
        get { if(IsAccessRead("ksd")) return ksd;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("ksd")) ksd = value; }
    }

    public DBString Prilohy
    {
        get { if(IsAccessRead("prilohy")) return prilohy;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("prilohy")) prilohy = value; }
    }

    public DBString BilanceZobrazeni
    {
        get { if(IsAccessRead("bilanceZobrazeni")) return bilanceZobrazeni;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("bilanceZobrazeni")) bilanceZobrazeni = value; }
    }

    public DBString Paragraf
    {
        get { if(IsAccessRead("paragraf")) return paragraf;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("paragraf")) paragraf = value; }
    }

    public DBString ZapsalDoSystemu
    {
        get { if(IsAccessRead("zapsalDoSystemu")) return zapsalDoSystemu;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("zapsalDoSystemu")) zapsalDoSystemu = value; }
    }

    /// <summary>
    /// The guard is the same, but a denied read gives DBDateTime.AccessDeny. A caller that tests
    /// only against DBString.AccessDeny will not detect a denial here.
    /// </summary>
    public DBDateTime DatumZapisu
    {
        get { if(IsAccessRead("datumZapisu")) return datumZapisu;
        return DBDateTime.AccessDeny; }
        set { if(IsAccessWrite("datumZapisu")) datumZapisu = value; }
    }

    public DBString ZapsanoNaZaklade
    {
        get { if(IsAccessRead("zapsanoNaZaklade")) return zapsanoNaZaklade;
        return DBString.AccessDeny; }
        set { if(IsAccessWrite("zapsanoNaZaklade")) zapsanoNaZaklade = value; }
    }

    /// <summary>
    /// A denied read gives DBGuid.AccessDeny. An allowed write replaces the DBGuid field, and
    /// ServerSave then writes its Value to the "eRidiciDokumentace_id" column.
    /// </summary>
    public DBGuid ERidiciDokumentace_id
    {
        get { if(IsAccessRead("eRidiciDokumentace_id")) return eRidiciDokumentace_id;
        return DBGuid.AccessDeny; }
        set { if(IsAccessWrite("eRidiciDokumentace_id")) eRidiciDokumentace_id = value; }
    }
  }
}
