using System.Data;
using CYVETO.CYVETOFramework.Attribute;

// Rozhrani ciselniku
namespace CYVETO.CYVETOFramework {
  /// <summary>
  /// Prezentacni vrstva cache systemovych cislu verzi.
  /// </summary>
  [ServerSideAttribute(ServerMode.MultipleCall)]
  class CiselnikCacheCislaVerzi : cBaseForSingl {
    #region Konstruktory
    /// <summary>
    /// Stateless front end. Every call goes to the single shared CiselnikCacheCislaVerziServer
    /// instance, so all callers see one version list.
    /// </summary>
    public CiselnikCacheCislaVerzi() { }
    #endregion

    #region NeautomatickeWebMetody
    /// <summary>
    /// Vrati seznam objektu a aktualni verzi jejich definice pokud se posledni kontrolni soucet lisi.
    /// </summary>
    /// <param name="posledniKontrolniSoucet">Posledni kontrolni soucet.</param>
    /// <returns>Seznam obsahujici jen nove objekty, u kterych se zmenil historie a jejich verze.</returns>
    [MethodSinglAttribute]
    public DataTable GetSeznamObjektu(int posledniKontrolniSoucet) {
      // Returns null when the passed checksum equals the current sum of versions, which means
      // nothing has changed since the caller last read.
      return CiselnikCacheCislaVerziServer.Instance.GetSeznamObjektu(posledniKontrolniSoucet);
    }

    /// <summary>
    /// Zmeni vsechny verze systemovych ciselniku.
    /// </summary>
    [MethodSinglAttribute]
    public void ZmenVsechnyVerze() {
      CiselnikCacheCislaVerziServer.Instance.ZmenVsechnyVerze();
    }

    /// <summary>
    /// Zmeni verzi objektu.
    /// </summary>
    /// <param name="objektID">ID objektu.</param>
    [MethodSinglAttribute]
    public void ZmenVerzi(string objektID) {
      CiselnikCacheCislaVerziServer.Instance.ZmenVerzi(objektID);
    }
    #endregion
  }
}
