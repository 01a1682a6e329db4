namespace CYVETO.CYVETOFramework.CInterfaces
{
    /// <summary>
    /// Doklad pokladny (modul PK), vytvářený jádrem přes reflexi (SpolecneZmeny).
    /// </summary>
    public interface ICPKDoklad
    {
    }
}
