/*
 * Signs a Base64-encoded PDF on the server and returns the signed PDF as Base64. It reads the
 * time-stamp server address, credentials, policy OID, PKCS#12 file and password, and signature
 * rectangle from cParametry for the session. It then loads the certificate, opens the PDF with
 * iTextSharp and hands everything to SecCore.SignSHA256.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.Framework
{
    public class ServerBasedTSAC
    {
        #region nove serverside signature interface
        [MethodSinglAttribute]
        public string SignAndTimeStampServerSide(bool visibleSignature, string pdfData, bool Stamp, string SessionId)
        {
            // Input that is not valid Base64 makes Convert.FromBase64String throw a
            // FormatException.
            byte[] input = Convert.FromBase64String(pdfData);
            if (input != null)
            {
                //get stamping settings
                string tsaServerURL = cParametry.DejHodnotu("adresaProCasoveRazitkoVypravna", SessionId);
                string serverPassword = cParametry.DejHodnotu(true, "hesloProCasoveRazitkoVypravna", SessionId);
                string serverUsername = cParametry.DejHodnotu("loginProCasoveRazitkoVypravna", SessionId);
                string certifyingPolicyOID = cParametry.DejHodnotu("politikaProCasoveRazitkoVypravna", SessionId);
                string pkcsFileName = cParametry.DejHodnotu("dirElektronickaZnackaVypravna", SessionId);
                string pkcsPassword = cParametry.DejHodnotu(true, "znackaPfxPwd", SessionId);
                string rectanglePositionAndSize = cParametry.DejHodnotu("signingRectangle", SessionId);

                //nastaveni velikosti a umisteni razitka
                string[] al = rectanglePositionAndSize.Split(new char[] { ',' });
                // signingRectangle is read as "x,y,h,w": right = x + 4th value and top = y + 3rd
                // value. "10,20,50,200" gives left 10, bottom 20, right 210, top 70. Fewer than
                // four parts or a non-integer x or y throws.
                iTextSharp.text.Rectangle signingRectangle = new iTextSharp.text.Rectangle(int.Parse(al[0]), int.Parse(al[1]), int.Parse(al[0]) + float.Parse(al[3]), int.Parse(al[1]) + float.Parse(al[2]));
                signingRectangle.Left = int.Parse(al[0]);
                signingRectangle.Bottom = int.Parse(al[1]);

                //inicializace certifikatu
                System.Security.Cryptography.X509Certificates.X509Certificate2 x509 = null;
                // With no file name configured, x509 stays null and is passed to SignSHA256 as is.
                if (!String.IsNullOrEmpty(pkcsFileName))
                {
                    x509 = new System.Security.Cryptography.X509Certificates.X509Certificate2(pkcsFileName, pkcsPassword);
                }

                //pdfreader s dokumentama
                iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(input);

                //the wrapper containing the signing methods
                CYVETO.CYVETOFramework.Security.SecCore sc1 = new CYVETO.CYVETOFramework.Security.SecCore();

                //podepsani
                input= sc1.SignSHA256(x509, visibleSignature, ref reader,
                    Stamp, null, null, signingRectangle, tsaServerURL, serverPassword, serverUsername, certifyingPolicyOID);

            }
            return Convert.ToBase64String(input);
        }
        #endregion
    }
}
