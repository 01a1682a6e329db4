namespace CYVETO.CYVETOFramework.CInterfaces
{
    /// <summary>
    /// Výdaj veřejné pokladní správy, vytvářený jádrem přes reflexi (SpolecneZmeny).
    /// </summary>
    public interface ICVPSVydaj
    {
    }
}
