/*
 * Signs, verifies, unpacks and time-stamps CMS (PKCS #7) signed data. Signing, verifying and
 * content extraction use the .NET SignedCms class and report success as a bool; failures become a
 * false result, a null output or a Message string. TimeStampData instead parses the message with
 * BouncyCastle and asks a time-stamping authority for one token per signer through
 * getTimeStampToken. That method posts an RFC 3161 request over HTTP or HTTPS and validates the
 * reply, and each token is then written into that signer's unsigned attributes. The methods share
 * no state, so they can be called in any order, and TimeStampData accepts the encoded output of
 * SignData or SignDataDetached.
 */
using System;
using System.Text;
using System.Collections;
using System.IO;
using System.Net;

using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Asn1.Tsp;
using Org.BouncyCastle.Asn1.X509;

using Org.BouncyCastle.Cms;

using Org.BouncyCastle.Math;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.X509;
using AttributeTable = Org.BouncyCastle.Asn1.Cms.AttributeTable;


namespace CYVETO.WinControls.Crypto.UI
{
    public class CryptoComponentRev2 : ICryptoComponent
    {
        /// <summary>
        /// Returns true only if every signer got a token, but the output is produced even when some
        /// or all requests fail. Example: with two signers where the second request throws, the
        /// first signer carries a new stamp attribute and the second is copied unchanged.
        /// TimeStampedData holds both, and the result is false. With no signers the loop does
        /// nothing, the data is re-encoded and true is returned. Errors while parsing SignedData
        /// are not caught and propagate to the caller.
        /// </summary>
        public bool TimeStampData(byte[] SignedData, out byte[] TimeStampedData, TimeStampMethod TimeStampMethod, string TimeStampPolicy, string TimeStampServer,
            string TimeStampUser, string TimeStampPassword, X509Certificate2 TimeStampServerCertificate)
        {
            bool res = true;

            CmsSignedData CMS = new CmsSignedData(SignedData);

            //needed for replacing SignerInfo with a new ones
            ArrayList SIC = new ArrayList();

            // Each signer is stamped independently, with its own request and nonce.
            foreach (SignerInformation SI in CMS.GetSignerInfos().GetSigners())
            {
                byte[] bSig = SI.GetSignature();

                /*  from RFC:
                    2.4.1 Time-stamp-token
                        ...
                        To include a digital signature in the log for a generic message M, the originator or recipient computes digest=Hash(M) (using
                        the algorithm in the MessageImprint) and generates an RFC 2511 time-stamp-req with the messageImprint containing digest.
                        OR
                        the originator or recipient takes the value Hash(EncryptedDigest) from the CMS SignerInfo.
                        OR
                        Upon receipt, it is desirable to timestamp the actual digital signature so that the signature can be verified, even if the
                        signing certificate has expired.
                        OR
                        Along with the signature, it is also desirable to include a timestamp at the time of signing so that the actual signature can be
                        verified.
                */

                byte[] messagehash;

                // The imprint is the SHA-1 hash of the signer's signature value, not of the signed
                // content, so the token is bound to this particular signature.
                var shahasher = new SHA1CryptoServiceProvider();
                messagehash = shahasher.ComputeHash(bSig);              

                // Create a TimeStampRequest to send to the Time-Stamping Service
                TimeStampRequestGenerator tsqGenerator = new TimeStampRequestGenerator();
                // Asks the authority to include its signing certificate in the token, so the token
                // can be checked without fetching that certificate separately.
                tsqGenerator.SetCertReq(true);

                // Sets the policy for the time stamping
                tsqGenerator.SetReqPolicy(TimeStampPolicy);
                // The current local tick count serves as the nonce; Validate later requires the
                // response to echo it, which ties the reply to this request.
                BigInteger nonce = BigInteger.ValueOf(DateTime.Now.Ticks);

                // The algorithm OID given here must name the same hash used for messagehash
                // (SHA-1), because the imprint is compared under that algorithm.
                TimeStampRequest TimeStampRequest = tsqGenerator.Generate(X509ObjectIdentifiers.IdSha1.Id, messagehash, nonce);

                // Retrieves the token
                TimeStampToken TimeStampToken = null;

                try
                {
                    // Any exception from the network call, response parsing, validation or the TCP
                    // branch ends here, and the signer then falls to the unstamped branch below.
                    TimeStampToken = getTimeStampToken(TimeStampRequest, TimeStampMethod, TimeStampServer, TimeStampUser, TimeStampPassword, TimeStampServerCertificate);
                }
                catch
                {
                    res =  false;
                }

                // A token is generated for each signer
                if (TimeStampToken != null)
                {
                    Hashtable htTSO = new Hashtable();

                    // The token's DER encoding is re-read as a single ASN.1 object and wrapped in
                    // a set, because a CMS attribute value is a SET of values.
                    Asn1InputStream aStream = new Asn1InputStream(TimeStampToken.GetEncoded());
                    Asn1Object asn1 = aStream.ReadObject();
                    DerSet tsSET = new DerSet(asn1);

                    // add an unsignedAttributes as 1.2.840.113549.1.9.16.2.14
                    Org.BouncyCastle.Asn1.Cms.Attribute attribute = new Org.BouncyCastle.Asn1.Cms.Attribute(new DerObjectIdentifier("1.2.840.113549.1.9.16.2.14"), tsSET);

                    // the unsigned attribute contains the time stamp token
                    htTSO.Add("1.2.840.113549.1.9.16.2.14", attribute);

                    // The stamp is added to the unsigned attributes the signer already has
                    // (countersignatures, earlier stamps), which are kept.
                    AttributeTable AT = SI.UnsignedAttributes != null ? SI.UnsignedAttributes.Add(attribute.AttrType, asn1) : new AttributeTable(new Asn1EncodableVector(attribute));
                    // ReplaceUnsignedAttributes returns a new SignerInformation and leaves the
                    // signed attributes and signature untouched, so existing signatures still
                    // verify.
                    SIC.Add(SignerInformation.ReplaceUnsignedAttributes(SI, AT));
                }
                else
                {
                    // No token (the request failed or the authority refused it): the signer is
                    // kept without a stamp.
                    res = false;
                    SIC.Add(SI);
                }
            }

            // The cast needs every element to be a SignerInformation; the signers keep the order
            // in which they were read.
            SignerInformationStore SISS = new SignerInformationStore((SignerInformation[])SIC.ToArray(typeof(SignerInformation)));
            CmsSignedData CMSNew = CmsSignedData.ReplaceSigners(CMS, SISS);

            TimeStampedData = CMSNew.GetEncoded();
            return res;
        }
        /// <summary>
        /// Sends one encoded request and returns the authority's token, or null when the response
        /// carries none. Network failures, HTTP status failures and parse failures surface as
        /// exceptions, and the caller catches them all.
        /// </summary>
        protected TimeStampToken getTimeStampToken(TimeStampRequest TimeStampRequest, TimeStampMethod TimeStampMethod, string TimeStampServer,
            string TimeStampUser, string TimeStampPassword, X509Certificate2 TimeStampServerCertificate)
        {
            byte[] requestbytes = TimeStampRequest.GetEncoded();

            TimeStampToken TimeStampToken = null;

            HttpWebRequest HttpWebRequest = null;
            HttpWebResponse HttpWebResponse = null;
            TimeStampResponse TimeStampResponse = null;

            switch (TimeStampMethod)
            {
                case TimeStampMethod.HTTP: case TimeStampMethod.HTTPS:

                    // TimeStampServer must be an absolute URL; both enum values take this same
                    // path, and the URL's scheme decides whether TLS is used.
                    HttpWebRequest = (HttpWebRequest)WebRequest.Create(TimeStampServer);
                    HttpWebRequest.Method = "POST";
                    // This content type marks the body as a DER-encoded RFC 3161 time-stamp query.
                    HttpWebRequest.ContentType = "application/timestamp-query";

                    // Credentials go in a Basic header: the Base64 of the ASCII bytes of user,
                    // colon and password. Characters outside ASCII are replaced by the ASCII
                    // encoder.
                    HttpWebRequest.Headers.Add("Authorization", "Basic "
                        + System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(TimeStampUser + ":" + TimeStampPassword)));

                    if (TimeStampServerCertificate != null)
                    {
                        // The certificate is offered as a TLS client certificate during the HTTPS
                        // handshake.
                        HttpWebRequest.ClientCertificates.Add(TimeStampServerCertificate);
                    }

                    // Setting the length before opening the request stream sends the body with a
                    // fixed Content-Length.
                    HttpWebRequest.ContentLength = requestbytes.Length;

                    Stream stream = HttpWebRequest.GetRequestStream();

                    try
                    {
                        stream.Write(requestbytes, 0, requestbytes.Length);
                        stream.Close();
                    }
                    finally
                    {
                        if (stream != null)
                        {
                            stream.Dispose();
                        }
                    }

                    // GetResponse throws a WebException for error HTTP status codes, so only a
                    // successful reply reaches the parser.
                    HttpWebResponse = (HttpWebResponse)HttpWebRequest.GetResponse();

                    try
                    {
                        Stream hrStream = HttpWebResponse.GetResponseStream();

                        try
                        {
                            // The response is parsed completely here, before the stream is
                            // disposed in the finally block.
                            TimeStampResponse = new TimeStampResponse(new BufferedStream(hrStream));
                        }
                        finally
                        {
                            if (hrStream != null)
                            {
                                hrStream.Dispose();
                            }
                        }
                    }
                    catch
                    {
                        throw new Exception("Chyba při spracování HttpWebResponse");
                    }

                    if (TimeStampResponse != null)
                    {
                        // Validate throws if a token's status, nonce, imprint or policy do not
                        // match the request. A refusal without a token passes it, and the null
                        // token returned here is counted as a failure by TimeStampData.
                        TimeStampResponse.Validate(TimeStampRequest);
                    }

                    // The token is null when the authority returned a status without a token.
                    TimeStampToken = TimeStampResponse.TimeStampToken;
                    break;

                // This branch throws, and TimeStampData records that as a failed signer.
                case TimeStampMethod.TCP:
                    throw (new NotImplementedException());

            }
            return TimeStampToken;
        }
        /// <summary>
        /// Adds one more signer, using Certificate, to an existing signed message, then checks
        /// every signature and certificate chain in the result. If that final check throws,
        /// ReSignedData is reset to null even though signing succeeded, and Message carries the
        /// exception text; on success Message is "Valid". Certificate needs an accessible private
        /// key.
        /// </summary>
        public bool AddSignatureToSignedData(byte[] SignedData, out byte[] ReSignedData, X509Certificate2 Certificate, bool IncludeEndCertificateOnly, out string Message)
        {
            bool res = true;

            Message = null;

            try
            {
                SignedCms CMS = new SignedCms();
                CMS.Decode(SignedData);

                CmsSigner X509Signer = new CmsSigner(Certificate);

                // Without a silent flag, ComputeSignature may show a certificate-selection or PIN
                // prompt.
                CMS.ComputeSignature(X509Signer);
                ReSignedData = CMS.Encode();

                // False means certificates are validated as well as signatures, so an untrusted or
                // expired chain fails here.
                CMS.CheckSignature(false);
                Message = "Valid";

                return res;
            }
            catch (Exception E)
            {
                res = false;
                ReSignedData = null;
                Message = E.Message;
            }

            return res;
        }
        /// <summary>
        /// Checks every signature in an attached message together with its certificate chains. Only
        /// a CryptographicException becomes false with its message; other exceptions, such as a
        /// null argument, propagate.
        /// </summary>
        public bool VerifySignedData(byte[] SignedData, out string Message)
        {
            bool res = true;

            Message = null;

            try
            {
                SignedCms CMS = new SignedCms();
                CMS.Decode(SignedData);

                CMS.CheckSignature(false);
                Message = "Valid";

                return res;
            }
            catch (CryptographicException CE)
            {
                res = false;
                Message = CE.Message;
            }

            return res;
        }
        public bool VerifySignedData(byte[] Signature, byte[] Content, out string Message)
        {
            bool res = true;

            Message = null;

            try
            {
                System.Security.Cryptography.Pkcs.ContentInfo CI = new System.Security.Cryptography.Pkcs.ContentInfo(Content);
                // Detached mode: the signature blob holds no content, so Content must be supplied
                // to rebuild the digest, and any changed byte in Content makes CheckSignature
                // throw.
                SignedCms CMS = new SignedCms(CI, true);

                CMS.Decode(Signature);
                CMS.CheckSignature(false);

                Message = "Valid";

                return res;
            }
            catch (CryptographicException CE)
            {
                res = false;
                Message = CE.Message;
            }

            return res;
        }
        /// <summary>
        /// Produces an attached signature, with the content embedded. Any failure, including a
        /// missing private key or a cancelled prompt, yields false and a null SignedData, and the
        /// cause is discarded.
        /// </summary>
        public bool SignData(byte[] Content, X509Certificate2 Certificate, out byte[] SignedData, bool IncludeEndCertOnly)
        {
            bool res = true;

            try
            {
                System.Security.Cryptography.Pkcs.ContentInfo contentInfo = new System.Security.Cryptography.Pkcs.ContentInfo(Content);
                SignedCms CMS = new SignedCms(contentInfo, false);

                CmsSigner X509Signer = new CmsSigner(Certificate);

                // Without the flag the signer keeps its default include option, which embeds the
                // certificate chain except the root.
                if (IncludeEndCertOnly)
                {
                    X509Signer.IncludeOption = X509IncludeOption.EndCertOnly;
                }

                // Passing false for silent lets the platform prompt the user, for example for a
                // smart-card PIN.
                CMS.ComputeSignature(X509Signer, false);

                SignedData = CMS.Encode();
                return res;
            }
            catch
            {
                res = false;
                SignedData = null;
            }

            return res;
        }

        /// <summary>
        /// Same as SignData except that the content is detached: the output carries only signature
        /// data, and verifying it needs the original Content passed to the two-argument
        /// VerifySignedData.
        /// </summary>
        public bool SignDataDetached(byte[] Content, X509Certificate2 Certificate, out byte[] DetachedSignature, bool IncludeEndCertOnly)
        {
            bool res = true;

            try
            {
                System.Security.Cryptography.Pkcs.ContentInfo contentInfo = new System.Security.Cryptography.Pkcs.ContentInfo(Content);
                SignedCms CMS = new SignedCms(contentInfo, true);

                CmsSigner X509Signer = new CmsSigner(Certificate);

                if (IncludeEndCertOnly)
                {
                    X509Signer.IncludeOption = X509IncludeOption.EndCertOnly;
                }

                CMS.ComputeSignature(X509Signer, false);

                DetachedSignature = CMS.Encode();
                return res;
            }
            catch
            {
                res = false;
                DetachedSignature = null;
            }

            return res;
        }
        /// <summary>
        /// Returns the content stored in the message without verifying any signature.
        /// </summary>
        public bool GetContentFromSignedData(byte[] SignedData, out byte[] Content)
        {
            bool res = true;

            try
            {
                SignedCms CMS = new SignedCms();
                CMS.Decode(SignedData);

                Content = CMS.ContentInfo.Content;

            }
            catch
            {
                res = false;
                Content = null;
            }
            return res;
        }
    }
}
