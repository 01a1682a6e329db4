using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Komprese a dekomprese souborů, adresářů (zip) a textů (gzip).
    /// </summary>
    public static class Compression
    {
        #region Enumy
        /// <summary>
        /// Zda se při rozbalení přepisují existující soubory.
        /// </summary>
        public enum PrepsatSouborEnum
        {
            Ano,
            Ne
        }

        /// <summary>
        /// Zda se v archivu cesty souborů ořezávají o komprimovaný adresář
        /// (Ne = jména v archivu začínají jménem adresáře).
        /// </summary>
        public enum OriznoutCestuEnum
        {
            Ano,
            Ne
        }
        #endregion

        #region Zip
        /// <summary>
        /// Rozbalí zip archiv do adresáře (existující soubory přepíše).
        /// </summary>
        public static void ZipDecompress(string zipSoubor, string cilovyAdresar)
        {
            ZipDecompress(null, false, zipSoubor, cilovyAdresar, null, true, PrepsatSouborEnum.Ano);
        }

        /// <summary>
        /// Rozbalí zip archiv do adresáře.
        /// </summary>
        /// <param name="vlastnik">Okno, ke kterému patří průběh (nepoužívá se).</param>
        /// <param name="zobrazitPrubeh">Zda zobrazit průběh (nepoužívá se).</param>
        /// <param name="zipSoubor">Cesta k archivu.</param>
        /// <param name="cilovyAdresar">Kam se rozbalí.</param>
        /// <param name="heslo">Heslo archivu nebo null.</param>
        /// <param name="zachovatDatum">True: soubory dostanou datum změny z archivu.</param>
        /// <param name="prepsat">Zda přepsat existující soubory.</param>
        public static void ZipDecompress(object vlastnik, bool zobrazitPrubeh, string zipSoubor, string cilovyAdresar,
            string heslo, bool zachovatDatum, PrepsatSouborEnum prepsat)
        {
            FastZip zip = new FastZip();
            zip.Password = heslo;
            zip.ExtractZip(zipSoubor, cilovyAdresar,
                prepsat == PrepsatSouborEnum.Ano ? FastZip.Overwrite.Always : FastZip.Overwrite.Never,
                null, null, null, zachovatDatum);
        }

        /// <summary>
        /// Zabalí adresář (i s podadresáři) do zip archivu.
        /// </summary>
        /// <param name="vlastnik">Okno, ke kterému patří průběh (nepoužívá se).</param>
        /// <param name="adresar">Komprimovaný adresář.</param>
        /// <param name="zipSoubor">Cesta k vytvářenému archivu.</param>
        /// <param name="zobrazitPrubeh">Zda zobrazit průběh (nepoužívá se).</param>
        /// <param name="oriznoutCestu">Ano: jména v archivu jsou relativní k adresáři; Ne: začínají jménem adresáře.</param>
        /// <param name="heslo">Heslo archivu nebo null.</param>
        public static void DirectoryCompress(object vlastnik, string adresar, string zipSoubor, bool zobrazitPrubeh,
            OriznoutCestuEnum oriznoutCestu, string heslo)
        {
            string koren = oriznoutCestu == OriznoutCestuEnum.Ano
                ? Path.GetFullPath(adresar)
                : Path.GetDirectoryName(Path.GetFullPath(adresar).TrimEnd(Path.DirectorySeparatorChar));
            using (ZipOutputStream zos = new ZipOutputStream(File.Create(zipSoubor)))
            {
                zos.SetLevel(9);
                zos.Password = heslo;
                foreach (string soubor in Directory.GetFiles(adresar, "*", SearchOption.AllDirectories))
                {
                    string plnaCesta = Path.GetFullPath(soubor);
                    string jmeno = ZipEntry.CleanName(plnaCesta.Substring(koren.Length).TrimStart(Path.DirectorySeparatorChar));
                    ZipEntry polozka = new ZipEntry(jmeno);
                    polozka.DateTime = File.GetLastWriteTime(plnaCesta);
                    zos.PutNextEntry(polozka);
                    using (FileStream fs = File.OpenRead(plnaCesta))
                    {
                        fs.CopyTo(zos);
                    }
                    zos.CloseEntry();
                }
            }
        }
        #endregion

        #region Text
        /// <summary>
        /// Zkomprimuje text (UTF-8, gzip).
        /// </summary>
        public static byte[] TextCompress(string text)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipOutputStream gz = new GZipOutputStream(ms))
                {
                    gz.IsStreamOwner = false;
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    gz.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Rozbalí text zkomprimovaný metodou TextCompress.
        /// </summary>
        public static string TextDecompress(byte[] data)
        {
            using (GZipInputStream gz = new GZipInputStream(new MemoryStream(data)))
            using (StreamReader sr = new StreamReader(gz, Encoding.UTF8))
            {
                return sr.ReadToEnd();
            }
        }
        #endregion
    }
}
