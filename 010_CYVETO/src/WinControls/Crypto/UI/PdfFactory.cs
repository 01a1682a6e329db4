/*
 * Reads the signatures in a PDF and reports, for each one, its name, revision, signer, whether the
 * signed bytes are intact and what certificate verification found. VerifyPdf first loads the
 * current user's trusted root certificates and converts them to BouncyCastle certificates to serve
 * as anchors. iTextSharp's AcroFields then lists the signature fields and yields a PdfPkcs7 for
 * each field, and its results fill one PdfVerifyStruct per signature. The struct only holds values
 * and has no logic.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.X509;
using System.Collections;
using iTextSharp.text.pdf;
using PdfPKCS7 = iTextSharp.text.pdf.PdfPkcs7;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Cms;


namespace CYVETO.WinControls.Crypto.UI
{
    /// <summary>
    /// A default instance has null strings and arrays, zero revisions and false flags.
    /// </summary>
    public struct PdfVerifyStruct
    {
        string name;
        bool covers_document;
        int rev;
        int trevs;
        DateTime dtime;
        string subject;
        bool wasChanged;
        Object[] errors;

        public string SignatureName
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public DateTime DateTime
        {
            get { return this.dtime; }
            set { this.dtime = value; }
        }

        public string Subject
        {
            get { return this.subject; }
            set { this.subject = value; }
        }

        public bool CoversWholeDocument
        {
            get { return this.covers_document; }
            set { this.covers_document = value; }
        }

        public int DocumentRevision
        {
            get { return this.rev; }
            set { this.rev = value; }
        }

        public int TotalRevisions
        {
            get { return this.trevs; }
            set { this.trevs = value; }
        }

        public bool DocumentChanged
        {
            get { return this.wasChanged; }
            set { this.wasChanged = value; }
        }

        public Object[] Errors
        {
            get { return this.errors; }
            set { this.errors = value; }
        }
    }


    public class PdfFactory
    {
        /// <summary>
        /// Returns null when the bytes cannot be parsed as a PDF, an empty list for a PDF with no
        /// signature fields, and otherwise one entry per signature in the order GetSignatureNames
        /// gives. Exceptions from opening the certificate store or from verifying a signature are
        /// not caught.
        /// </summary>
        public static List<PdfVerifyStruct> VerifyPdf(Byte[] pdf)
        {
            List<PdfVerifyStruct> pdfStructList = new List<PdfVerifyStruct>();

            X509Store store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            // OpenExistingOnly throws if the user's trusted root store does not exist.
            store.Open(OpenFlags.OpenExistingOnly);

            X509Certificate2Collection collection = (X509Certificate2Collection)store.Certificates;

            X509CertificateParser x509CertParser = new X509CertificateParser();
            List<Org.BouncyCastle.X509.X509Certificate> l = new List<Org.BouncyCastle.X509.X509Certificate>();
            ArrayList al = new ArrayList();

            // Every certificate in the user's trusted root store becomes a trust anchor for
            // VerifyCertificates below.
            foreach (System.Security.Cryptography.X509Certificates.X509Certificate cert in collection)
            {
                // GetRawCertData supplies the DER bytes the BouncyCastle parser needs, because
                // iTextSharp works with BouncyCastle certificates.
                Org.BouncyCastle.X509.X509Certificate bCert = x509CertParser.ReadCertificate(cert.GetRawCertData());
                l.Add(bCert);
                al.Add(bCert);
            }

            //  Now verify the pdf:

            PdfReader reader = null;
            try
            {
                reader = new PdfReader(pdf);
            }
            catch
            {
                // Setting the list to null is what lets a caller tell an unreadable PDF apart from
                // one without signatures.
                pdfStructList = null;
            }

            if (reader != null)
            {

                AcroFields fields = reader.AcroFields;
                IList<string> sigNames = fields.GetSignatureNames();

                for (int k = 0; k < sigNames.Count; k++)
                {
                    PdfVerifyStruct pdfStruct = new PdfVerifyStruct();
                    pdfStruct.SignatureName = (String)sigNames[k];
                    // This is false when later revisions were appended after this signature. For
                    // example, revision 1 of 2 means one later revision follows it.
                    pdfStruct.CoversWholeDocument = fields.SignatureCoversWholeDocument((String)sigNames[k]);
                    pdfStruct.DocumentRevision = fields.GetRevision((String)sigNames[k]);
                    pdfStruct.TotalRevisions = fields.TotalRevisions;

                    PdfPKCS7 pk = fields.VerifySignature((String)sigNames[k]);
                    DateTime signDate = pk.SignDate;
                    Org.BouncyCastle.X509.X509Certificate[] certificates = pk.Certificates;

                    // Only the CN part of the signing certificate's subject is kept.
                    pdfStruct.Subject = PdfPKCS7.GetSubjectFields(pk.SigningCertificate).GetField("CN");
                    // Verify returns true when the digest matches, i.e. the signed content is intact.
                    pdfStruct.DocumentChanged = !pk.Verify();
                    // The chain is checked against the root anchors at the signature's own date,
                    // so a certificate that expired after signing can still pass. The CRL argument
                    // is null, so no revocation list is consulted.
                    pdfStruct.Errors = PdfPKCS7.VerifyCertificates(certificates, l, null, signDate);

                    pdfStructList.Add(pdfStruct);
                }               
            }

            return pdfStructList;
        }

    }
}
