/*
 * Signs a PDF with a certificate as a detached CMS signature over SHA-256 and can embed an RFC
 * 3161 timestamp fetched over HTTP. SignSHA256 builds a one-certificate chain and creates the
 * nested TsaKlient only when a stamp is wanted. It then hands control to iTextSharp's
 * MakeSignature, which calls the client's GetTokenSizeEstimate and GetTimeStampToken while
 * signing. The signed document comes back as bytes from an in-memory stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.security;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using BcX509Certificate = Org.BouncyCastle.X509.X509Certificate;

namespace CYVETO.CYVETOFramework.Security
{
    /// <summary>
    /// Elektronický podpis PDF dokumentů certifikátem (SHA-256), volitelně s časovým razítkem.
    /// </summary>
    public class SecCore
    {
        public SecCore()
        {
        }

        #region Podpis PDF
        /// <summary>
        /// Podepíše PDF z readeru certifikátem x509 (s privátním klíčem) a vrátí podepsaný dokument.
        /// Viditelný podpis se umístí na první stranu do signingRectangle. Při stamp = true se do podpisu
        /// vloží časové razítko z tsaServerURL (s přihlášením a politikou, jsou-li zadány).
        /// </summary>
        public byte[] SignSHA256(X509Certificate2 x509, bool visibleSignature, ref PdfReader reader, bool stamp,
            string duvod, string misto, Rectangle signingRectangle,
            string tsaServerURL, string serverPassword, string serverUsername, string certifyingPolicyOID)
        {
            // The chain holds only the signer's own certificate, converted to BouncyCastle form;
            // no issuer certificates are added.
            BcX509Certificate[] chain = new BcX509Certificate[] { DotNetUtilities.FromX509Certificate(x509) };
            ITsaClient tsaClient = null;
            // Both stamp and a non-empty URL are needed; otherwise tsaClient stays null and the
            // signature has no timestamp.
            if (stamp && !String.IsNullOrEmpty(tsaServerURL))
            {
                tsaClient = new TsaKlient(tsaServerURL, serverUsername, serverPassword, certifyingPolicyOID);
            }

            using (MemoryStream output = new MemoryStream())
            {
                // '\0' keeps the PDF version, null keeps the work in memory, and true appends the
                // signature as an incremental update so earlier revisions stay intact.
                PdfStamper stamper = PdfStamper.CreateSignature(reader, output, '\0', null, true);
                PdfSignatureAppearance appearance = stamper.SignatureAppearance;
                if (duvod != null) appearance.Reason = duvod;
                if (misto != null) appearance.Location = misto;
                appearance.SignDate = DateTime.Now;
                // Without both the flag and a rectangle the signature is invisible; the field name
                // null lets iText choose one.
                if (visibleSignature && signingRectangle != null)
                {
                    appearance.SetVisibleSignature(signingRectangle, 1, null);
                }

                // Passing null for the CRL and OCSP clients embeds no revocation data. Size 0 lets
                // iText size the reserved space, including the TSA client's estimate.
                MakeSignature.SignDetached(appearance, new X509Certificate2Signature(x509, "SHA256"), chain,
                    null, null, tsaClient, 0, CryptoStandard.Cms);

                // Read only after SignDetached returns, because the signed bytes are complete only
                // then.
                return output.ToArray();
            }
        }
        #endregion

        #region Časové razítko
        /// <summary>
        /// Klient autority časových razítek (RFC 3161 přes HTTP), s politikou razítka a přihlášením.
        /// </summary>
        private class TsaKlient : ITsaClient
        {
            private readonly string url;
            private readonly string uzivatel;
            private readonly string heslo;
            private readonly string politikaOID;

            public TsaKlient(string url, string uzivatel, string heslo, string politikaOID)
            {
                this.url = url;
                this.uzivatel = uzivatel;
                this.heslo = heslo;
                this.politikaOID = politikaOID;
            }

            public int GetTokenSizeEstimate()
            {
                // Bytes reserved for the timestamp token inside the signature container.
                return 4096;
            }

            /// <summary>
            /// imprint je SHA1 otisk podpisu.
            /// </summary>
            public byte[] GetTimeStampToken(PdfPkcs7 caller, byte[] imprint)
            {
                TimeStampRequestGenerator generator = new TimeStampRequestGenerator();
                // Asks the authority to put its certificate into the token, so the stamp can be
                // checked from the token alone.
                generator.SetCertReq(true);
                if (!String.IsNullOrEmpty(politikaOID))
                {
                    generator.SetReqPolicy(politikaOID);
                }
                // The tick count serves as the nonce; Validate below compares it with the nonce
                // echoed in the response.
                BigInteger nonce = BigInteger.ValueOf(DateTime.Now.Ticks);
                // The algorithm is declared as SHA-1 to match the imprint described above.
                TimeStampRequest request = generator.Generate(TspAlgorithms.Sha1, imprint, nonce);
                byte[] requestBytes = request.GetEncoded();

                HttpWebRequest web = (HttpWebRequest)WebRequest.Create(url);
                web.Method = "POST";
                web.ContentType = "application/timestamp-query";
                web.ContentLength = requestBytes.Length;
                if (!String.IsNullOrEmpty(uzivatel))
                {
                    // Basic credentials are "user:password" in UTF-8, then Base64. With a null
                    // password this gives "user:".
                    string pristup = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(uzivatel + ":" + heslo));
                    web.Headers["Authorization"] = "Basic " + pristup;
                }
                using (Stream s = web.GetRequestStream())
                {
                    s.Write(requestBytes, 0, requestBytes.Length);
                }

                byte[] responseBytes;
                using (WebResponse response = web.GetResponse())
                using (Stream s = response.GetResponseStream())
                using (MemoryStream ms = new MemoryStream())
                {
                    s.CopyTo(ms);
                    responseBytes = ms.ToArray();
                }

                TimeStampResponse tsResponse = new TimeStampResponse(responseBytes);
                // Checks the response against this request and throws when they do not match.
                tsResponse.Validate(request);
                // A refused request can carry no token, so the authority's status text goes into
                // the error.
                if (tsResponse.TimeStampToken == null)
                {
                    throw new Exception("Autorita časových razítek nevrátila razítko: " + tsResponse.GetStatusString());
                }
                return tsResponse.TimeStampToken.GetEncoded();
            }
        }
        #endregion
    }
}
