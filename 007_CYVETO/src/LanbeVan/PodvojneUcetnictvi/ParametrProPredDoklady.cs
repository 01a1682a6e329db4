/*
 * A mutable parameter object that carries one document's identifiers, amounts, exchange-rate data,
 * account, centre and row references, row tables and state flags between callers. The constructor
 * seeds the identity, the amount and the payment flag, and copies the id into IdProRefresh. After
 * that, every property except PopisekDokladu is a plain field accessor. The PopisekDokladu setter
 * fills Parovani the first time a description arrives while Parovani is still unset. Before
 * saving, callers ask SmimSeUlozit, which raises PreUlozenimEvent so that any subscriber can veto
 * the save.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.PodvojneUcetnictvi {
  public class ParametrProPredDoklady {

    #region Proměnné

    /// <summary>
    /// The four row tables start as null and stay null until a caller assigns them through the
    /// matching properties; nothing here creates or fills them.
    /// </summary>
    private System.Data.DataTable radkyPK;
    private System.Data.DataTable radkyOBJ;
    private System.Data.DataTable radkyZAD;
    private System.Data.DataTable radkySFE;
    private string poznamka;
    private string stavPrvDokladu;
    private DBDateTime datumPlneniFA;
    private int stavZP;
    private string idDokladu;
    private string popisekDokladu;
    private decimal castkaPKR;
    private decimal castkaZP;
    private decimal castka;
    private decimal castaCM;
    private decimal kurz;
    private Guid cMena_id;
    private DBDateTime datumKurzu;
    /// <summary>
    /// Default false; only a caller setting NastavitCastkuPKR changes it.
    /// </summary>
    private bool nastavitCastkuPKR;
    private bool platebni;
    private string objectName;
    private string kodDokladu;
    private string parovani;
    private string cUcel_id;
    private string cZakazka_id;
    private string cUcetMD_id;
    private string cUcetD_id;
    private string cStrediskoMD_id;
    private string cStrediskoD_id;
    private string cPobocka_id;
    private string cPlatbaStav;
    private string cPlatba_id;
    private string sazbaDph;
    private string cZamestnanec_id;
    private string cBankovniVypisRadek_id;
    private string cSmlouvaFakturacniEtapa_id;
    private string cPlatebniKalendarRadek_id;
    private string cObjednavkaRadek_id;
    private string cZadankaRadek_id;
    private DBDateTime datumUcPripadu;
    private string obdobi;
    private string obdobiNastrel;
    private bool isAgendaReadOnly;
    /// <summary>
    /// The only field with a non-default initial value: the flag reads true until a caller clears
    /// it, while the other bools start false.
    /// </summary>
    private bool isPripojDokladReady = true;
    private string obdobiInfo;
    private string idProRefresh;
    private string ucelPlatby;

    #endregion Proměnné

    /// <summary>
    /// Of all the data, only these five values are set at construction. Amounts such as CastkaPKR,
    /// CastkaZP and Kurz stay 0, CMena_id stays Guid.Empty and the string references stay null
    /// until assigned.
    /// </summary>
    public ParametrProPredDoklady(string idDokladu, string objectName, string kodDokladu, decimal castka, bool jePlatebni) {
      this.idDokladu = idDokladu;
      this.objectName = objectName;
      this.kodDokladu = kodDokladu;
      this.castka = castka;
      platebni = jePlatebni;
      // The refresh id is a snapshot taken here. Setting IDDokladu later does not update it, so
      // the two can differ; for example, the constructor gets "A1", then IDDokladu is set to "B2",
      // and IdProRefresh still returns "A1" unless it is set explicitly.
      idProRefresh = this.idDokladu;
    }

    #region Atributy

    public System.Data.DataTable RadkyPK {
      get {
        return radkyPK;
      }
      set {
        radkyPK = value;
      }
    }

    public System.Data.DataTable RadkyOBJ {
      get {
        return radkyOBJ;
      }
      set {
        radkyOBJ = value;
      }
    }

    public System.Data.DataTable RadkyZAD {
      get {
        return radkyZAD;
      }
      set {
        radkyZAD = value;
      }
    }

    public System.Data.DataTable RadkySFE {
      get {
        return radkySFE;
      }
      set {
        radkySFE = value;
      }
    }

    public string Poznamka {
      get {
        return poznamka;
      }
      set {
        poznamka = value;
      }
    }

    public string StavPrvDokladu {
      get {
        return stavPrvDokladu;
      }
      set {
        stavPrvDokladu = value;
      }
    }

    public DBDateTime DatumPlneniFA {
      get {
        return datumPlneniFA;
      }
      set {
        datumPlneniFA = value;
      }
    }

    public int StavZP {
      get {
        return stavZP;
      }
      set {
        stavZP = value;
      }
    }

    /// <summary>
    /// Changing the id here leaves IdProRefresh untouched.
    /// </summary>
    public string IDDokladu {
      get {
        return idDokladu;
      }
      set {
        idDokladu = value;
      }
    }

    /// <summary>
    /// Besides storing the description, the setter derives Parovani from it, but only while
    /// Parovani is null.
    /// </summary>
    public string PopisekDokladu {
      get {
        return popisekDokladu;
      }
      set {
        popisekDokladu = value;
        // First assignment wins: once Parovani holds any value, whether set here or through the
        // Parovani setter, even an empty string, later descriptions no longer change it. While
        // Parovani is still null, the incoming value must be non-null, because ToString is called
        // on it.
        if(parovani == null) {
          // Every slash is stripped, so a description such as "AB/12/3" yields Parovani "AB123";
          // other characters pass through unchanged.
          parovani = popisekDokladu.ToString().Replace("/", ""); ;
        }
      }
    }

    public decimal CastkaPKR {
      get {
        return castkaPKR;
      }
      set {
        castkaPKR = value;
      }
    }

    public decimal CastkaZP {
      get {
        return castkaZP;
      }
      set {
        castkaZP = value;
      }
    }

    public decimal Castka {
      get {
        return castka;
      }
      set {
        castka = value;
      }
    }

    public decimal CastaCM {
      get {
        return castaCM;
      }
      set {
        castaCM = value;
      }
    }

    public decimal Kurz {
      get {
        return kurz;
      }
      set {
        kurz = value;
      }
    }

    public Guid CMena_id {
      get {
        return cMena_id;
      }
      set {
        cMena_id = value;
      }
    }

    public DBDateTime DatumKurzu {
      get {
        return datumKurzu;
      }
      set {
        datumKurzu = value;
      }
    }

    public bool NastavitCastkuPKR {
      get {
        return nastavitCastkuPKR;
      }
      set {
        nastavitCastkuPKR = value;
      }
    }

    /// <summary>
    /// Starts as the constructor's jePlatebni argument and can be overwritten afterwards.
    /// </summary>
    public bool Platebni {
      get {
        return platebni;
      }
      set {
        platebni = value;
      }
    }

    public string ObjectName {
      get {
        return objectName;
      }
      set {
        objectName = value;
      }
    }

    public string KodDokladu {
      get {
        return kodDokladu;
      }
      set {
        kodDokladu = value;
      }
    }

    /// <summary>
    /// Assigning Parovani before PopisekDokladu stops the description from deriving it; assigning
    /// null here makes the next description set it again.
    /// </summary>
    public string Parovani {
      get {
        return parovani;
      }
      set {
        parovani = value;
      }
    }

    public string CUcel_id {
      get {
        return cUcel_id;
      }
      set {
        cUcel_id = value;
      }
    }

    public string CZakazka_id {
      get {
        return cZakazka_id;
      }
      set {
        cZakazka_id = value;
      }
    }

    public string CUcetMD_id {
      get {
        return cUcetMD_id;
      }
      set {
        cUcetMD_id = value;
      }
    }

    public string CUcetD_id {
      get {
        return cUcetD_id;
      }
      set {
        cUcetD_id = value;
      }
    }

    public string CStrediskoMD_id {
      get {
        return cStrediskoMD_id;
      }
      set {
        cStrediskoMD_id = value;
      }
    }

    public string CStrediskoD_id {
      get {
        return cStrediskoD_id;
      }
      set {
        cStrediskoD_id = value;
      }
    }

    public string CPobocka_id {
      get {
        return cPobocka_id;
      }
      set {
        cPobocka_id = value;
      }
    }

    public string CPlatbaStav {
      get {
        return cPlatbaStav;
      }
      set {
        cPlatbaStav = value;
      }
    }

    public string CPlatba_id {
      get {
        return cPlatba_id;
      }
      set {
        cPlatba_id = value;
      }
    }

    public string SazbaDph {
      get {
        return sazbaDph;
      }
      set {
        sazbaDph = value;
      }
    }

    public string CZamestnanec_id {
      get {
        return cZamestnanec_id;
      }
      set {
        cZamestnanec_id = value;
      }
    }

    public string CBankovniVypisRadek_id {
      get {
        return cBankovniVypisRadek_id;
      }
      set {
        cBankovniVypisRadek_id = value;
      }
    }

    public string CSmlouvaFakturacniEtapa_id {
      get {
        return cSmlouvaFakturacniEtapa_id;
      }
      set {
        cSmlouvaFakturacniEtapa_id = value;
      }
    }

    public string CPlatebniKalendarRadek_id {
      get {
        return cPlatebniKalendarRadek_id;
      }
      set {
        cPlatebniKalendarRadek_id = value;
      }
    }

    public string CObjednavkaRadek_id {
      get {
        return cObjednavkaRadek_id;
      }
      set {
        cObjednavkaRadek_id = value;
      }
    }

    public string CZadankaRadek_id {
      get {
        return cZadankaRadek_id;
      }
      set {
        cZadankaRadek_id = value;
      }
    }

    public DBDateTime DatumUcPripadu {
      get {
        return datumUcPripadu;
      }
      set {
        datumUcPripadu = value;
      }
    }

    public string Obdobi {
      get {
        return obdobi;
      }
      set {
        obdobi = value;
      }
    }

    public string ObdobiNastrel {
      get {
        return obdobiNastrel;
      }
      set {
        obdobiNastrel = value;
      }
    }

    public bool IsAgendaReadOnly {
      get {
        return isAgendaReadOnly;
      }
      set {
        isAgendaReadOnly = value;
      }
    }

    public bool IsPripojDokladReady {
      get {
        return isPripojDokladReady;
      }
      set {
        isPripojDokladReady = value;
      }
    }

    public string ObdobiInfo {
      get {
        return obdobiInfo;
      }
      set {
        obdobiInfo = value;
      }
    }

    /// <summary>
    /// Lets a caller move the refresh target away from the constructor-time id.
    /// </summary>
    public string IdProRefresh {
      get {
        return idProRefresh;
      }
      set {
        idProRefresh = value;
      }
    }

    #endregion Atributy

    #region Události

    /// <summary>
    /// Subscribers get this object as sender and a CancelEventArgs; setting Cancel to true blocks
    /// the save reported by SmimSeUlozit.
    /// </summary>
    public event System.ComponentModel.CancelEventHandler PreUlozenimEvent;

    #endregion Události

    #region Ověření uložení

    /// <summary>
    /// Returns true when no handler is attached. Otherwise all handlers run in subscription order
    /// and share one CancelEventArgs, so the result is false when Cancel is still true after the
    /// last handler. A later handler could reset a Cancel that an earlier one set.
    /// </summary>
    public bool SmimSeUlozit() {
      bool r = true;
      if(PreUlozenimEvent != null) {
        System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
        PreUlozenimEvent(this, e);
        if(e.Cancel) {
          r = false;
        }
      }
      return r;
    }

    #endregion Ověření uložení


    public string UcelPlatby {
      get {
        return ucelPlatby;
      }
      set {
        ucelPlatby = value;
      }
    }
  }
}
