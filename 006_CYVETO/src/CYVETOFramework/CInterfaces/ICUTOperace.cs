namespace CYVETO.CYVETOFramework.CInterfaces
{
    /// <summary>
    /// Operace modulu účetnictví volané z jádra.
    /// </summary>
    public interface ICUTOperace
    {
        /// <summary>
        /// Přidá uživatele do skupiny uživatelů nebo jej z ní odebere.
        /// </summary>
        void PridejOdeberUzivatele(bool pridat, DBGuid cSkupinaUziv_Id, DBGuid cUzivatel_id);
    }
}
