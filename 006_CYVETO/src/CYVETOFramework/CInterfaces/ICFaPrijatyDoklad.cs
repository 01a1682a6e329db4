namespace CYVETO.CYVETOFramework.CInterfaces
{
    /// <summary>
    /// Přijatá faktura, které jádro předává změnu stavu navázaného účetního dokladu.
    /// </summary>
    public interface ICFaPrijatyDoklad
    {
        void ZmenStav(ICUtDoklad utDoklad);
    }
}
