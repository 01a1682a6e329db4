/*
 * Maps one row of the _eKodyFunkceStatu data source onto typed fields and back. ServerLoad reads
 * the first row returned by LoadDataset into the fields. The properties expose each field behind
 * read and write checks keyed on its column name. ServerSave copies the fields into the row
 * supplied by FillEmpty, stores it with SaveDataSet and then bumps the cache version under the
 * same object name. The urovenHierarchie column is only ever read: it is made read-only in the
 * dataset, has no setter and is not written by ServerSave.
 */
namespace CYVETO.EDS.Ciselniky
{

using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.Sys.Data;

using CYVETO.EDS.DataStore.Storeprocedure;

/// <summary>
/// Marked serializable, so the field values loaded by ServerLoad travel with the object when it is
/// serialized. Loading and saving go through the base class helpers LoadDataset, FillEmpty and
/// SaveDataSet.
/// </summary>
[Serializable()]
public class cKodyFunkceStatu : CYVETO.EDS.Base.cIsprofinCommunication
{
    // Sloupce dataového zdroje
    private DBString kod;
    private DBString charakter;
    private DBString popis;
    private DBString cilVlady;
    private DBString zavaznost;
    private DBString prurezovy;
    private DBString profilujici;
    private DBString pouzitiUkazatele;
    private DBString identifikacniUdaje;
    private DBString bilance;
    private DBString indikatory;
    private DBString parametry;
    private DBString harmonogram;
    /// <summary>
    /// The _ID fields are held as DBGuid and, like the string fields, are built from the cell's
    /// text, so a NULL cell reaches the DBGuid conversion as an empty string.
    /// </summary>
    private DBGuid gesceKapitola_ID;
    private DBString druh;
    private DBGuid druh_ID;
    private DBGuid eKodyCinnost_ID;
    private DBString typ;
    private DBGuid eKodyPoskytovatel_ID;
    private DBString limit;
    private DBGuid eKodyFunkceStatu_ID;
    /// <summary>
    /// Loaded like the other fields but never written back: ServerSave skips it, SetReadonlyColumns
    /// locks its column and its property has only a getter.
    /// </summary>
    private DBInt urovenHierarchie;
	/// <summary>
	/// platnostOd and platnostDo are parsed from the text that ToString gives for the cell's value,
	/// so the DBDateTime conversion receives a culture-formatted date string, not a DateTime.
	/// </summary>
	private DBDateTime platnostOd;
	private DBDateTime platnostDo;
    private DBString doplnkoveInformace;
    private DBString schvalenoVladou;


    /// <summary>
    /// Passes the identifier to the base class only; the column fields are filled later by
    /// ServerLoad or by the property setters.
    /// </summary>
    public cKodyFunkceStatu(DBGuid sId) : base(sId) {}

    // Implementace abstraktních metod ------------------------------------------
    override public string SQLObjectName
    {
        get
        {
            // ServerSave passes the same literal to ZmenVerzi, so renaming it here alone would
            // make saves bump the version of a different name.
            return "_eKodyFunkceStatu";
        }
    }
    
    /// <summary>
    /// Reads only the first row of the first table, so LoadDataset must return at least one row; an
    /// empty table makes Rows[0] throw. Each cell goes through ToString before the explicit
    /// conversion to its DB type, so DBNull becomes an empty string first.
    /// </summary>
    public override void ServerLoad(string Guid)
    {
        DataSet objDS = LoadDataset(Guid);
        kod = (DBString) objDS.Tables[0].Rows[0]["kod"].ToString();
        charakter = (DBString) objDS.Tables[0].Rows[0]["charakter"].ToString();
        popis = (DBString) objDS.Tables[0].Rows[0]["popis"].ToString();
        cilVlady = (DBString) objDS.Tables[0].Rows[0]["cilVlady"].ToString();
        zavaznost = (DBString) objDS.Tables[0].Rows[0]["zavaznost"].ToString();
        prurezovy = (DBString) objDS.Tables[0].Rows[0]["prurezovy"].ToString();
        profilujici = (DBString) objDS.Tables[0].Rows[0]["profilujici"].ToString();
        pouzitiUkazatele = (DBString) objDS.Tables[0].Rows[0]["pouzitiUkazatele"].ToString();
        identifikacniUdaje = (DBString) objDS.Tables[0].Rows[0]["identifikacniUdaje"].ToString();
        bilance = (DBString) objDS.Tables[0].Rows[0]["bilance"].ToString();
        indikatory = (DBString) objDS.Tables[0].Rows[0]["indikatory"].ToString();
        parametry = (DBString) objDS.Tables[0].Rows[0]["parametry"].ToString();
        harmonogram = (DBString)objDS.Tables[0].Rows[0]["harmonogram"].ToString();
        gesceKapitola_ID = (DBGuid)objDS.Tables[0].Rows[0]["gesceKapitola_ID"].ToString();
        druh = (DBString)objDS.Tables[0].Rows[0]["druh"].ToString();
        druh_ID = (DBGuid)objDS.Tables[0].Rows[0]["druh_ID"].ToString();
        eKodyCinnost_ID = (DBGuid)objDS.Tables[0].Rows[0]["eKodyCinnost_ID"].ToString();
        typ = (DBString)objDS.Tables[0].Rows[0]["typ"].ToString();
        eKodyPoskytovatel_ID = (DBGuid)objDS.Tables[0].Rows[0]["eKodyPoskytovatel_ID"].ToString();
        limit = (DBString)objDS.Tables[0].Rows[0]["limit"].ToString();
        eKodyFunkceStatu_ID = (DBGuid)objDS.Tables[0].Rows[0]["eKodyFunkceStatu_ID"].ToString();
        urovenHierarchie = (DBInt) objDS.Tables[0].Rows[0]["urovenHierarchie"].ToString();
		platnostOd = (DBDateTime) objDS.Tables[0].Rows[0]["platnostOd"].ToString();  
		platnostDo = (DBDateTime) objDS.Tables[0].Rows[0]["platnostDo"].ToString();
        // Overwrites the ID with the value from the loaded row's ID column.
        this.ID = objDS.Tables[0].Rows[0]["ID"].ToString();

        doplnkoveInformace = (DBString)objDS.Tables[0].Rows[0]["doplnkoveInformace"].ToString();
        schvalenoVladou = (DBString)objDS.Tables[0].Rows[0]["schvalenoVladou"].ToString();
    }

    /// <summary>
    /// Writes each field's Value into the single row that FillEmpty provides, then saves. Every
    /// written field is read through .Value, so each needs a value before the call. The cache
    /// version is bumped only after SaveDataSet returns, so a save that throws leaves the version
    /// unchanged.
    /// </summary>
    public override void ServerSave()
    {
        DataSetMain objDS = FillEmpty();
        DataRow dr = objDS.Tables[0].Rows[0];
        dr["kod"] = kod.Value;
        dr["charakter"] = charakter.Value;
        dr["popis"] = popis.Value;
        dr["cilVlady"] = cilVlady.Value;
        dr["zavaznost"] = zavaznost.Value;
        dr["prurezovy"] = prurezovy.Value;
        dr["profilujici"] = profilujici.Value;
        dr["pouzitiUkazatele"] = pouzitiUkazatele.Value;
        dr["identifikacniUdaje"] = identifikacniUdaje.Value;
        dr["bilance"] = bilance.Value;
        dr["indikatory"] = indikatory.Value;
        dr["parametry"] = parametry.Value;
        dr["harmonogram"] = harmonogram.Value;
        dr["gesceKapitola_ID"] = gesceKapitola_ID.Value;
        dr["druh"] = druh.Value;
        dr["druh_ID"] = druh_ID.Value;
        dr["eKodyCinnost_ID"] = eKodyCinnost_ID.Value;
        dr["typ"] = typ.Value;
        dr["eKodyPoskytovatel_ID"] = eKodyPoskytovatel_ID.Value;
        dr["limit"] = limit.Value;
        dr["eKodyFunkceStatu_ID"] = eKodyFunkceStatu_ID.Value;
        // urovenHierarchie is not copied into the row; its cell keeps whatever FillEmpty put
        // there.
        dr["platnostOd"] = platnostOd.Value;
        dr["platnostDo"] = platnostDo.Value;
        dr["doplnkoveInformace"] = doplnkoveInformace.Value;
        dr["schvalenoVladou"] = schvalenoVladou.Value;
        
        //uloz data s easy historii
        this.SaveDataSet(objDS);

        // Obnoví cache
        CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyFunkceStatu");
    }

    // Nastavení Readonly sloupců.
    override protected void SetReadonlyColumns(System.Data.DataSet ObjDataSet)
    {
        // The base settings are applied first. This override only adds urovenHierarchie on top, so
        // removing the base call would drop whatever read-only settings the base class applies.
        base.SetReadonlyColumns(ObjDataSet);

        // Locks the column in the dataset passed in, in line with the getter-only UrovenHierarchie
        // property.
        ObjDataSet.Tables[0].Columns["urovenHierarchie"].ReadOnly = true;
    }

    /// <summary>
    /// Every property below follows this pattern. A read checks IsAccessRead with the column name
    /// and, when refused, returns the AccessDeny sentinel instead of the value. A write checks
    /// IsAccessWrite and, when refused, is dropped silently with no exception.
    /// </summary>
    public DBString Kod
    {
        get
        {
            if (this.IsAccessRead("kod")) return kod;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            // A refused write keeps the old value, and ServerSave will then store that old value
            // unchanged.
            if (this.IsAccessWrite("kod")) kod = value;
        }
    }

    public DBString Charakter
    {
        get
        {
            if (this.IsAccessRead("charakter")) return charakter;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("charakter")) charakter = value;
        }
    }

    public DBString Popis
    {
        get
        {
            if (this.IsAccessRead("popis")) return popis;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("popis")) popis = value;
        }
    }

    public DBString CilVlady
    {
        get
        {
            if (this.IsAccessRead("cilVlady")) return cilVlady;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("cilVlady")) cilVlady = value;
        }
    }

    public DBString Zavaznost
    {
        get
        {
            if (this.IsAccessRead("zavaznost")) return zavaznost;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("zavaznost")) zavaznost = value;
        }
    }

    public DBString Prurezovy
    {
        get
        {
            if (this.IsAccessRead("prurezovy")) return prurezovy;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("prurezovy")) prurezovy = value;
        }
    }

    public DBString Profilujici
    {
        get
        {
            if (this.IsAccessRead("profilujici")) return profilujici;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("profilujici")) profilujici = value;
        }
    }

    public DBString PouzitiUkazatele
    {
        get
        {
            if (this.IsAccessRead("pouzitiUkazatele")) return pouzitiUkazatele;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("pouzitiUkazatele")) pouzitiUkazatele = value;
        }
    }

    public DBString IdentifikacniUdaje
    {
        get
        {
            if (this.IsAccessRead("identifikacniUdaje")) return identifikacniUdaje;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("identifikacniUdaje")) identifikacniUdaje = value;
        }
    }

    public DBString Bilance
    {
        get
        {
            if (this.IsAccessRead("bilance")) return bilance;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("bilance")) bilance = value;
        }
    }

    public DBString Indikatory
    {
        get
        {
            if (this.IsAccessRead("indikatory")) return indikatory;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("indikatory")) indikatory = value;
        }
    }

    public DBString Parametry
    {
        get
        {
            if (this.IsAccessRead("parametry")) return parametry;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("parametry")) parametry = value;
        }
    }

    public DBString Harmonogram
    {
        get
        {
            if (this.IsAccessRead("harmonogram")) return harmonogram;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("harmonogram")) harmonogram = value;
        }
    }

    public DBGuid GesceKapitola_ID
    {
        get
        {
            if (this.IsAccessRead("gesceKapitola_ID")) return gesceKapitola_ID;
            else return (DBGuid)DBGuid.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("gesceKapitola_ID")) gesceKapitola_ID = value;
        }
    }

    public DBString Druh
    {
        get
        {
            if (this.IsAccessRead("druh")) return druh;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("druh")) druh = value;
        }
    }

    public DBGuid Druh_ID
    {
        get
        {
            if (this.IsAccessRead("druh_ID")) return druh_ID;
            else return (DBGuid)DBGuid.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("druh_ID")) druh_ID = value;
        }
    }

    public DBGuid EKodyCinnost_ID
    {
        get
        {
            if (this.IsAccessRead("eKodyCinnost_ID")) return eKodyCinnost_ID;
            else return (DBGuid)DBGuid.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("eKodyCinnost_ID")) eKodyCinnost_ID = value;
        }
    }

    public DBString Typ
    {
        get
        {
            if (this.IsAccessRead("typ")) return typ;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("typ")) typ = value;
        }
    }

    public DBGuid EKodyPoskytovatel_ID
    {
        get
        {
            if (this.IsAccessRead("eKodyPoskytovatel_ID")) return eKodyPoskytovatel_ID;
            else return (DBGuid)DBGuid.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("eKodyPoskytovatel_ID")) eKodyPoskytovatel_ID = value;
        }
    }

    public DBString Limit
    {
        get
        {
            if (this.IsAccessRead("limit")) return limit;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("limit")) limit = value;
        }
    }

    /// <summary>
    /// The property name differs from the field, but both access checks use the column name
    /// eKodyFunkceStatu_ID, the same name ServerLoad and ServerSave use.
    /// </summary>
    public DBGuid VsKodyFunkceStatu_ID
    {
        get
        {
            if (this.IsAccessRead("eKodyFunkceStatu_ID")) return eKodyFunkceStatu_ID;
            else return (DBGuid)DBGuid.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("eKodyFunkceStatu_ID")) eKodyFunkceStatu_ID = value;
        }
    }

    /// <summary>
    /// Has only a getter: the value can be read, subject to access rights, but this class offers no
    /// way to change it.
    /// </summary>
    public DBInt UrovenHierarchie
    {
        get
        {
            if (this.IsAccessRead("urovenHierarchie")) return urovenHierarchie;
            else return (DBInt)DBInt.AccessDeny;
        }
    }

	public DBDateTime PlatnostOd
    {
        get
        {
            if (this.IsAccessRead("platnostOd")) return platnostOd;
            else return (DBDateTime)DBDateTime.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("platnostOd")) platnostOd = value;
        }
    }

	public DBDateTime PlatnostDo
    {
        get
        {
            if (this.IsAccessRead("platnostDo")) return platnostDo;
            else return (DBDateTime)DBDateTime.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("platnostDo")) platnostDo = value;
        }
    }

    /// <summary>
    /// These last two columns use the same guarded pattern. Adding a column means touching the
    /// field, ServerLoad, ServerSave and a property, all with the same column name.
    /// </summary>
    public DBString DoplnkoveInformace
    {
        get
        {
            if (this.IsAccessRead("doplnkoveInformace")) return doplnkoveInformace;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("doplnkoveInformace")) doplnkoveInformace = value;
        }
    }

    public DBString SchvalenoVladou
    {
        get
        {
            if (this.IsAccessRead("schvalenoVladou")) return schvalenoVladou;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("schvalenoVladou")) schvalenoVladou = value;
        }
    }
}
}
