namespace CYVETO.CYVETOFramework.CInterfaces
{
    /// <summary>
    /// Nárok na položku výstrojního skladu, vytvářený jádrem přes reflexi (SpolecneZmeny).
    /// </summary>
    public interface ICVSSazbaVSPolozkaNarok
    {
    }
}
