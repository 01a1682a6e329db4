using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace CYVETO.CYVETOFramework.Security
{
    /// <summary>
    /// Šifrování hodnot (Rijndael s klíčem odvozeným z hesla) a vyhledání certifikátu.
    /// </summary>
    public class Cryptography
    {
        public Cryptography()
        {
        }

        #region Rijndael
        /// <summary>
        /// Zašifruje text; klíč i inicializační vektor se odvodí z hesla. Vrací Base64.
        /// </summary>
        public string EncryptRijndael(string text, string heslo)
        {
            using (RijndaelManaged rijndael = vytvorRijndael(heslo))
            using (ICryptoTransform transform = rijndael.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// Dešifruje text zašifrovaný EncryptRijndael se stejným heslem.
        /// </summary>
        public string DecryptRijndael(string text, string heslo)
        {
            using (RijndaelManaged rijndael = vytvorRijndael(heslo))
            using (ICryptoTransform transform = rijndael.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static RijndaelManaged vytvorRijndael(string heslo)
        {
            byte[] hesloBytes = Encoding.UTF8.GetBytes(heslo ?? "");
            RijndaelManaged rijndael = new RijndaelManaged();
            rijndael.Mode = CipherMode.CBC;
            rijndael.Padding = PaddingMode.PKCS7;
            using (SHA256 sha = SHA256.Create())
            {
                rijndael.Key = sha.ComputeHash(hesloBytes);
            }
            using (MD5 md5 = MD5.Create())
            {
                rijndael.IV = md5.ComputeHash(hesloBytes);
            }
            return rijndael;
        }
        #endregion

        #region Certifikáty
        /// <summary>
        /// Najde certifikát s privátním klíčem v úložišti "Osobní" (uživatele, pak počítače) podle otisku
        /// nebo jména subjektu; když je certifikat cesta k souboru certifikátu, načte jej ze souboru.
        /// Nenalezený certifikát nechá null.
        /// </summary>
        public void GetCertificateFromStore(string certifikat, ref X509Certificate2 cert)
        {
            cert = null;
            if (String.IsNullOrEmpty(certifikat))
                return;

            foreach (StoreLocation umisteni in new StoreLocation[] { StoreLocation.CurrentUser, StoreLocation.LocalMachine })
            {
                X509Store store = new X509Store(StoreName.My, umisteni);
                try
                {
                    store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                    foreach (X509Certificate2 c in store.Certificates)
                    {
                        if (String.Equals(c.Thumbprint, certifikat.Replace(" ", ""), StringComparison.OrdinalIgnoreCase)
                            || c.Subject.IndexOf(certifikat, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            cert = c;
                            return;
                        }
                    }
                }
                catch (CryptographicException)
                {
                    // úložiště neexistuje
                }
                finally
                {
                    store.Close();
                }
            }

            if (File.Exists(certifikat))
            {
                cert = new X509Certificate2(certifikat);
            }
        }
        #endregion
    }
}
