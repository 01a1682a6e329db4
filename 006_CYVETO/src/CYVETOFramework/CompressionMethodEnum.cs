namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Metoda komprese položek archivu.
    /// </summary>
    public enum CompressionMethodEnum
    {
        Stored,
        Deflated
    }
}
