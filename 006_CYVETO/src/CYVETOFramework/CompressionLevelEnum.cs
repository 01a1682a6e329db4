namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Úroveň komprese archivu.
    /// </summary>
    public enum CompressionLevelEnum
    {
        None = 0,
        Lowest = 1,
        Normal = 6,
        Highest = 9
    }
}
