namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Ukládá a obnovuje uživatelská nastavení jako XML pod identifikátorem agendy.
    /// </summary>
    public interface IOptionToXMLParam
    {
        void SaveOptionToXML(string UIDAgendy);
        void ReadOptionFromXML(string UIDAgendy);
    }
}
