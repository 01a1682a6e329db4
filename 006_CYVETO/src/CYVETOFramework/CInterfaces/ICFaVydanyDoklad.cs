namespace CYVETO.CYVETOFramework.CInterfaces
{
    /// <summary>
    /// Vydaná faktura, které jádro předává změnu stavu navázaného účetního dokladu.
    /// </summary>
    public interface ICFaVydanyDoklad
    {
        void ZmenStav(ICUtDoklad utDoklad);
    }
}
