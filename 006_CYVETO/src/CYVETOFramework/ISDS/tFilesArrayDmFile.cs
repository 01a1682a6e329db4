using System;

namespace CYVETO.CYVETOFramework.ISDS
{
    /// <summary>
    /// Soubor (písemnost) datové zprávy ISDS: obsah a jeho popis.
    /// </summary>
    [Serializable]
    public class tFilesArrayDmFile
    {
        /// <summary>Obsah souboru (pole bajtů).</summary>
        public object Item;
        public string dmMimeType;
        public tFilesArrayDmFileDmFileMetaType dmFileMetaType;
        public string dmFileGuid;
        public string dmUpFileGuid;
        /// <summary>Název souboru.</summary>
        public string dmFileDescr;
        public string dmFormat;
    }
}
