namespace CYVETO.CYVETOFramework.CInterfaces
{
    /// <summary>
    /// Žádanka (modul Smlouvy a objednávky), vytvářený jádrem přes reflexi (SpolecneZmeny).
    /// </summary>
    public interface ICZadanka
    {
    }
}
