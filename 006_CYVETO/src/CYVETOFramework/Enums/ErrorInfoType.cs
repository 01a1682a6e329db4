namespace CYVETO.CYVETOFramework.Enums
{
    /// <summary>
    /// Typ chyby (systémová nebo aplikační).
    /// </summary>
    public enum ErrorInfoType
    {
        Systemova,
        Aplikacni
    }
}
