using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CYVETO.CYVETOFramework.Security
{
    /// <summary>
    /// Symetricka sifra (AES-256, CBC) pro prenos prihlasovacich udaju mezi klientem a serverem,
    /// pro hesla pripojeni v konfiguraci a pro sifrovane soubory.
    /// Sifrovany text je Base64 z bloku: nahodny inicializacni vektor (16 B) + sifrovana data.
    /// Kazdy typ dotazu (DeCryptQueryTypeEnum) ma vlastni klic.
    /// </summary>
    public class Cipher
    {
        #region Typ dotazu
        /// <summary>
        /// Urcuje klic, kterym se sifruje.
        /// </summary>
        public enum DeCryptQueryTypeEnum
        {
            /// <summary>
            /// Obecne sifrovani (hesla pripojeni k db, prihlasovaci udaje, soubory).
            /// </summary>
            DACommon = 0,
            /// <summary>
            /// Hesla automatickeho prihlaseni.
            /// </summary>
            DALogin = 1
        }
        #endregion

        private const int velikostIV = 16;
        private static readonly byte[] sul = Encoding.ASCII.GetBytes("CYVETO.Cipher.Sul");

        public Cipher()
        {
        }

        #region Klic
        private static byte[] getKlic(DeCryptQueryTypeEnum typ)
        {
            using (Rfc2898DeriveBytes odvozeni = new Rfc2898DeriveBytes("CYVETOFramework/" + typ.ToString(), sul, 1000))
            {
                return odvozeni.GetBytes(32);
            }
        }
        #endregion

        #region Retezce
        /// <summary>
        /// Zasifruje text klicem DACommon. Null a "" vraci beze zmeny.
        /// </summary>
        public string Encrypt(string text)
        {
            return Encrypt(text, DeCryptQueryTypeEnum.DACommon);
        }

        /// <summary>
        /// Zasifruje text (UTF-8) klicem daneho typu a vrati Base64. Null a "" vraci beze zmeny.
        /// </summary>
        public string Encrypt(string text, DeCryptQueryTypeEnum typ)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return Convert.ToBase64String(encryptBytes(Encoding.UTF8.GetBytes(text), typ));
        }

        /// <summary>
        /// Rozsifruje text zasifrovany metodou Encrypt (klic DACommon). Null a "" vraci beze zmeny.
        /// </summary>
        public string Decrypt(string text)
        {
            return Decrypt(text, DeCryptQueryTypeEnum.DACommon);
        }

        /// <summary>
        /// Rozsifruje text zasifrovany metodou Encrypt se stejnym typem. Null a "" vraci beze zmeny;
        /// text, ktery neni vystupem Encrypt, vyvola vyjimku (FormatException, CryptographicException).
        /// </summary>
        public string Decrypt(string text, DeCryptQueryTypeEnum typ)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return Encoding.UTF8.GetString(decryptBytes(Convert.FromBase64String(text), typ));
        }
        #endregion

        #region Pole bajtu a soubory
        /// <summary>
        /// Zasifruje pole bajtu klicem DACommon; vysledek zacina inicializacnim vektorem.
        /// </summary>
        public byte[] EncryptBytes(byte[] data)
        {
            return encryptBytes(data, DeCryptQueryTypeEnum.DACommon);
        }

        /// <summary>
        /// Rozsifruje pole bajtu zasifrovane metodou EncryptBytes.
        /// </summary>
        public byte[] DecryptBytes(byte[] data)
        {
            return decryptBytes(data, DeCryptQueryTypeEnum.DACommon);
        }

        /// <summary>
        /// Rozsifruje soubor zasifrovany metodou EncryptBytes; vstup a vystup smi byt tentyz soubor.
        /// </summary>
        public void DecryptFile(string vstupniSoubor, string vystupniSoubor)
        {
            byte[] data = File.ReadAllBytes(vstupniSoubor);
            File.WriteAllBytes(vystupniSoubor, DecryptBytes(data));
        }

        private static byte[] encryptBytes(byte[] data, DeCryptQueryTypeEnum typ)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = getKlic(typ);
                aes.GenerateIV();
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(data, 0, data.Length);
                        cs.FlushFinalBlock();
                    }
                    return ms.ToArray();
                }
            }
        }

        private static byte[] decryptBytes(byte[] data, DeCryptQueryTypeEnum typ)
        {
            if (data == null || data.Length < velikostIV)
                throw new CryptographicException("Cipher - data nejsou zasifrovana touto sifrou.");
            using (Aes aes = Aes.Create())
            {
                byte[] iv = new byte[velikostIV];
                Array.Copy(data, 0, iv, 0, velikostIV);
                aes.Key = getKlic(typ);
                aes.IV = iv;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform dec = aes.CreateDecryptor())
                {
                    return dec.TransformFinalBlock(data, velikostIV, data.Length - velikostIV);
                }
            }
        }
        #endregion
    }
}
