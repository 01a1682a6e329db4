namespace CYVETO.CYVETOFramework.ISDS
{
    /// <summary>
    /// Druh souboru datové zprávy ISDS (hlavní písemnost, příloha, podpis, metadata).
    /// </summary>
    public enum tFilesArrayDmFileDmFileMetaType
    {
        main,
        enclosure,
        signature,
        meta
    }
}
