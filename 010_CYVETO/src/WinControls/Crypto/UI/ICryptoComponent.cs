/*
 * Declares the signing operations the UI can call: attached and detached CMS/PKCS#7 signatures,
 * adding a further signature, verifying either form, extracting the content and time-stamping.
 * Every method reports success through its bool result and returns data through out parameters.
 */
using System.Security.Cryptography.X509Certificates;

namespace CYVETO.WinControls.Crypto.UI
{
	/// <summary>
	/// Podepisovani a overovani dat (CMS/PKCS#7) a pridani casoveho razitka.
	/// </summary>
	public interface ICryptoComponent
	{
		bool SignData(byte[] Content, X509Certificate2 Certificate, out byte[] SignedData, bool IncludeEndCertOnly);
		bool SignDataDetached(byte[] Content, X509Certificate2 Certificate, out byte[] DetachedSignature, bool IncludeEndCertOnly);
		bool AddSignatureToSignedData(byte[] SignedData, out byte[] ReSignedData, X509Certificate2 Certificate, bool IncludeEndCertificateOnly, out string Message);
		bool VerifySignedData(byte[] SignedData, out string Message);
		bool VerifySignedData(byte[] Signature, byte[] Content, out string Message);
		bool GetContentFromSignedData(byte[] SignedData, out byte[] Content);
		/// <summary>
		/// TimeStampMethod chooses HTTP, HTTPS or TCP for reaching TimeStampServer.
		/// </summary>
		bool TimeStampData(byte[] SignedData, out byte[] TimeStampedData, TimeStampMethod TimeStampMethod, string TimeStampPolicy, string TimeStampServer,
			string TimeStampUser, string TimeStampPassword, X509Certificate2 TimeStampServerCertificate);
	}
}
