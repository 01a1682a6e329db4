// Stand-in for an outside zip component that builds self-extracting programs (the Xceed Zip
// self-extractor), written from its caller 001 ExportFormSingl.GetSFXForm: CreateSFX writes a plain zip
// (SharpZipLib) with the files and the install description (sfx.xml); no extractor program is attached.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Instalační archiv: soubory a adresáře, cíl rozbalení, programy spuštěné po rozbalení,
    /// přiřazení přípon a skupina v nabídce Start. CreateSFX zapíše zip archiv se soubory
    /// a popisem instalace (sfx.xml); spustitelná rozbalovací část se k němu nepřipojuje.
    /// </summary>
    public class SelfExtractFile
    {
        #region Skupina nabídky Start
        /// <summary>
        /// Skupina programů v nabídce Start.
        /// </summary>
        public class StartMenuProgramGroupInfo
        {
            public string Title;
            public List<XceedArchiv.SFXStartMenuProgramGroupItem> Items = new List<XceedArchiv.SFXStartMenuProgramGroupItem>();
        }
        #endregion

        private readonly List<KeyValuePair<string, string>> polozky = new List<KeyValuePair<string, string>>();

        public CompressionLevelEnum CompressionLevel = CompressionLevelEnum.Normal;
        public CompressionMethodEnum CompressionMethod = CompressionMethodEnum.Deflated;
        public string DefaultDestUnzipFolder;
        public string SFXTitle;
        public Icon SFXIcon;
        public List<XceedArchiv.SFXExecuteAfter> ExecuteAfter = new List<XceedArchiv.SFXExecuteAfter>();
        public List<XceedArchiv.SFXExtensionsToAssociateWithExe> ExtToAssociateWithExe = new List<XceedArchiv.SFXExtensionsToAssociateWithExe>();
        public StartMenuProgramGroupInfo StartMenuProgramGroup = new StartMenuProgramGroupInfo();

        /// <summary>
        /// Přidá soubor nebo celý adresář do kořene archivu.
        /// </summary>
        public void AddFileOrFolderToZip(string cesta)
        {
            AddFileOrFolderToZip(cesta, null);
        }

        /// <summary>
        /// Přidá soubor nebo celý adresář do archivu pod zadaný adresář archivu (null = kořen).
        /// </summary>
        public void AddFileOrFolderToZip(string cesta, string adresarVArchivu)
        {
            polozky.Add(new KeyValuePair<string, string>(cesta, adresarVArchivu));
        }

        /// <summary>
        /// Zapíše archiv do souboru.
        /// </summary>
        public void CreateSFX(string vystupniSoubor)
        {
            using (ZipOutputStream zos = new ZipOutputStream(File.Create(vystupniSoubor)))
            {
                zos.SetLevel(CompressionMethod == CompressionMethodEnum.Stored ? 0 : (int)CompressionLevel);
                foreach (KeyValuePair<string, string> polozka in polozky)
                {
                    string prefix = String.IsNullOrEmpty(polozka.Value) ? "" : polozka.Value.TrimEnd('\\', '/') + "/";
                    if (Directory.Exists(polozka.Key))
                    {
                        string koren = Path.GetFullPath(polozka.Key);
                        foreach (string soubor in Directory.GetFiles(koren, "*", SearchOption.AllDirectories))
                        {
                            zapisSoubor(zos, soubor, prefix + soubor.Substring(koren.Length).TrimStart(Path.DirectorySeparatorChar));
                        }
                    }
                    else
                    {
                        zapisSoubor(zos, polozka.Key, prefix + Path.GetFileName(polozka.Key));
                    }
                }
                zos.PutNextEntry(new ZipEntry("sfx.xml"));
                using (XmlWriter xw = XmlWriter.Create(zos, new XmlWriterSettings { CloseOutput = false, Indent = true }))
                {
                    zapisPopis(xw);
                }
                zos.CloseEntry();
            }
        }

        private static void zapisSoubor(ZipOutputStream zos, string soubor, string jmeno)
        {
            ZipEntry polozka = new ZipEntry(ZipEntry.CleanName(jmeno));
            polozka.DateTime = File.GetLastWriteTime(soubor);
            zos.PutNextEntry(polozka);
            using (FileStream fs = File.OpenRead(soubor))
            {
                fs.CopyTo(zos);
            }
            zos.CloseEntry();
        }

        private void zapisPopis(XmlWriter xw)
        {
            xw.WriteStartElement("sfx");
            xw.WriteAttributeString("title", SFXTitle ?? "");
            xw.WriteAttributeString("destination", DefaultDestUnzipFolder ?? "");
            foreach (XceedArchiv.SFXExecuteAfter spustit in ExecuteAfter)
            {
                xw.WriteStartElement("executeAfter");
                xw.WriteAttributeString("file", spustit.Soubor);
                xw.WriteAttributeString("arguments", spustit.Parametry ?? "");
                xw.WriteEndElement();
            }
            foreach (XceedArchiv.SFXExtensionsToAssociateWithExe pripona in ExtToAssociateWithExe)
            {
                xw.WriteStartElement("associate");
                xw.WriteAttributeString("extension", pripona.Pripona);
                xw.WriteAttributeString("file", pripona.Soubor);
                xw.WriteAttributeString("description", pripona.Popis ?? "");
                xw.WriteEndElement();
            }
            xw.WriteStartElement("startMenu");
            xw.WriteAttributeString("title", StartMenuProgramGroup.Title ?? "");
            foreach (XceedArchiv.SFXStartMenuProgramGroupItem zastupce in StartMenuProgramGroup.Items)
            {
                xw.WriteStartElement("item");
                xw.WriteAttributeString("file", zastupce.Soubor);
                xw.WriteAttributeString("description", zastupce.Popis ?? "");
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
            xw.WriteEndElement();
        }
    }
}
