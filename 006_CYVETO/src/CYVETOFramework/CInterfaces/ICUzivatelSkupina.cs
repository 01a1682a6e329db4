namespace CYVETO.CYVETOFramework.CInterfaces
{
    /// <summary>
    /// Členství uživatele ve skupině uživatelů (přidání nebo odebrání).
    /// </summary>
    public interface ICUzivatelSkupina
    {
        bool PridatDoSkupiny { get; }
        DBGuid CSkupinaUziv_Id { get; }
        DBGuid CUzivatel_id { get; }
    }
}
