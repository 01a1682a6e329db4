// Stand-in for the descriptions of an outside self-extracting zip component (the Xceed Zip
// self-extractor: folder placeholders, programs run after extracting, associated extensions, Start menu
// items), written from its caller 001 ExportFormSingl.GetSFXForm; SelfExtractFile writes them into sfx.xml.
using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Popisné třídy samorozbalovacího archivu (SelfExtractFile).
    /// </summary>
    public static class XceedArchiv
    {
        /// <summary>
        /// Zvláštní složky, které se v cestách archivu zapisují zástupným textem.
        /// </summary>
        public enum SpecialFolderPlaceholderEnum
        {
            USERPROFILE,
            PROGRAMFILES,
            TEMP,
            WINDOWS,
            SYSTEM,
            DESKTOP,
            STARTMENU
        }

        /// <summary>
        /// Zástupný text zvláštní složky, který se při rozbalení nahradí skutečnou cestou.
        /// </summary>
        public static string GetSpecialFolderPlaceholder(SpecialFolderPlaceholderEnum slozka)
        {
            return "[" + slozka.ToString() + "]";
        }

        /// <summary>
        /// Program spuštěný po rozbalení.
        /// </summary>
        [Serializable]
        public class SFXExecuteAfter
        {
            public string Soubor;
            public string Parametry;

            public SFXExecuteAfter(string soubor, string parametry)
            {
                Soubor = soubor;
                Parametry = parametry;
            }
        }

        /// <summary>
        /// Přípona souborů, která se po rozbalení přiřadí programu.
        /// </summary>
        [Serializable]
        public class SFXExtensionsToAssociateWithExe
        {
            public string Pripona;
            public string Soubor;
            public string Popis;

            public SFXExtensionsToAssociateWithExe(string pripona, string soubor, string popis)
            {
                Pripona = pripona;
                Soubor = soubor;
                Popis = popis;
            }
        }

        /// <summary>
        /// Zástupce programu ve skupině nabídky Start.
        /// </summary>
        [Serializable]
        public class SFXStartMenuProgramGroupItem
        {
            public string Soubor;
            public string Popis;

            public SFXStartMenuProgramGroupItem(string soubor, string popis)
            {
                Soubor = soubor;
                Popis = popis;
            }
        }
    }
}
