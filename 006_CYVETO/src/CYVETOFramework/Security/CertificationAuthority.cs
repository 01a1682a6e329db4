/*
 * Builds a small RSA certificate authority with BouncyCastle and writes its files.
 * GenerateCertificateAuthorityCertificate makes a fresh key pair, a self-signed CA certificate
 * whose CRL distribution point is built from the URL and file name, and an empty CRL signed by the
 * same key. It then writes name.pfx, name.cer and name.crl into the folder. IssueClientCertificate
 * loads such a .pfx, signs a certificate for a fresh key pair with the authority's stored key, and
 * writes only name.pfx. Both paths share GenerateSerialNumber and privatePfx, and the signature
 * algorithm defaults to SHA256withRSA.
 */
using System;
using System.IO;
using System.Data;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509.Extension;

using X509Certificate = Org.BouncyCastle.X509.X509Certificate;

namespace CYVETO.CYVETOFramework.Security
{
	/// <summary>
	/// Summary description for CertificationAuthority.
	/// </summary>
	public class CertificationAuthority
	{
		public CertificationAuthority()
		{
		}

		#region Public Methods

		//X509 NetScape Certificate Type Mark as CA Certificate
		public static DerObjectIdentifier nCert = new DerObjectIdentifier("2.16.840.1.113730.1.1");

		/// <summary>
		/// Turns 8 random bytes into a signed 64-bit number and takes its absolute value, so the
		/// serial is never negative and stays below 2^63. The value goes through its decimal string
		/// because this BigInteger constructor parses text. For example, bytes reading as -42 give
		/// serial 42.
		/// </summary>
		public static BigInteger GenerateSerialNumber()
		{
			byte[] serial = new byte[8];
			RandomNumberGenerator rng = RandomNumberGenerator.Create();
			rng.GetBytes(serial);
			long snint = BitConverter.ToInt64(serial, 0);
			return new BigInteger(Math.Abs(snint).ToString());
		}
              
		/// <summary>
		/// Every value is built before any file is touched, so a failure in key, certificate or CRL
		/// generation leaves the existing files in the folder as they were. Url is the base of the
		/// CRL location embedded in the certificate, and fileNames names all three files and the
		/// .pfx key alias.
		/// </summary>
		public static void GenerateCertificateAuthorityCertificate(string generatedCertPath, string fileNames, X509Name issuer, DateTime validFrom, DateTime validTo, string PasswordToCertificates, string Url)
		{
			KeyGenerator generator = new KeyGenerator();
			// Generate CA Certificate
			X509Certificate2 rootCertificate = privateGenerateCACertificate(generator.PublicKey, generator.PrivateKey, issuer, validFrom, validTo, Url, fileNames);
			// Generate sertificate revocation list
			X509Crl rootCrl = privateGenerateCLR(issuer, generator.PrivateKey);
			// The .cer holds only the public certificate; the .pfx below adds the private key.
			byte[] exportedCertificate = rootCertificate.Export(X509ContentType.Cert, PasswordToCertificates);
			byte[] exportedCrl = rootCrl.GetEncoded();

			byte[] exportedPkcs12 = privatePfx(rootCertificate, generator, fileNames, PasswordToCertificates);
            
			// Old files are deleted first because FileMode.CreateNew below throws if the file
			// already exists.
			if(File.Exists(Path.Combine(generatedCertPath, fileNames + ".pfx")))
				File.Delete(Path.Combine(generatedCertPath, fileNames + ".pfx"));
            
			if(File.Exists(Path.Combine(generatedCertPath, fileNames + ".cer")))
				File.Delete(Path.Combine(generatedCertPath, fileNames + ".cer"));

			if(File.Exists(Path.Combine(generatedCertPath, fileNames + ".crl")))
				File.Delete(Path.Combine(generatedCertPath, fileNames + ".crl"));

			using(FileStream pkcs12Fstream = new FileStream(Path.Combine(generatedCertPath, fileNames + ".pfx"), FileMode.CreateNew, FileAccess.ReadWrite))
			{
					pkcs12Fstream.Write(exportedPkcs12, 0, exportedPkcs12.Length);
					pkcs12Fstream.Flush();
					pkcs12Fstream.Close();
			}
			using(FileStream certificateFstream = new FileStream(Path.Combine(generatedCertPath, fileNames + ".cer"), FileMode.CreateNew, FileAccess.ReadWrite))
			{
					certificateFstream.Write(exportedCertificate, 0, exportedCertificate.Length);
					certificateFstream.Flush();
					certificateFstream.Close();
			}
			using(FileStream crlFstream = new FileStream(Path.Combine(generatedCertPath, fileNames + ".crl"), FileMode.CreateNew, FileAccess.ReadWrite))
			{
					crlFstream.Write(exportedCrl, 0, exportedCrl.Length);
					crlFstream.Flush();
					crlFstream.Close();
			}
		}
		
		/// <summary>
		/// pathToCAPfx must hold a PKCS#12 store with a key entry, such as the .pfx written by
		/// GenerateCertificateAuthorityCertificate, and is opened with PasswordToCAPfx. The new
		/// .pfx is protected by PasswordToCertificates and holds only the client certificate and
		/// its key, not the authority certificate.
		/// </summary>
		public static void IssueClientCertificate(string generatedCertPath, string fileNames, string PasswordToCertificates, string pathToCAPfx, string PasswordToCAPfx, DateTime ValidFrom, DateTime ValidTo, X509Name SubjectName)
		{
			KeyGenerator generator = new KeyGenerator();
			// Generate Client Certificate
			X509Certificate2 ClientCertficate = privateIssueClientCertificate(generator.PublicKey, generator.PrivateKey, pathToCAPfx, PasswordToCAPfx, ValidFrom, ValidTo, fileNames, SubjectName);
			byte[] exportedPfx = privatePfx(ClientCertficate, generator, fileNames, PasswordToCertificates);
            
			if(File.Exists(Path.Combine(generatedCertPath, fileNames + ".pfx")))
				File.Delete(Path.Combine(generatedCertPath, fileNames + ".pfx"));
            
			using(FileStream fs = new FileStream(Path.Combine(generatedCertPath, fileNames + ".pfx"), FileMode.CreateNew, FileAccess.ReadWrite))
			{
				fs.Write(exportedPfx, 0, exportedPfx.Length);
				fs.Flush();
				fs.Close();
			}
		}


		#endregion

		#region Private Methods

		/// <summary>
		/// The certificate with the generator's private key as PKCS#12 (.pfx) bytes under the password.
		/// Written by BouncyCastle: Mono's X509Certificate2 drops a private key one of whose numbers
		/// begins with a zero byte (about one key in seventy), and its .pfx then held no key.
		/// </summary>
		private static byte[] privatePfx(X509Certificate2 Certificate, KeyGenerator Generator, string FileNames, string Password)
		{
			// The store encrypts its certificate bags with SHA and three-key Triple DES, and the
			// key entry is stored under FileNames as its alias, next to a one-certificate chain.
			Pkcs12Store store = new Pkcs12StoreBuilder().SetCertAlgorithm(PkcsObjectIdentifiers.PbeWithShaAnd3KeyTripleDesCbc).Build();
			// Unlike Generator.PrivateKey, which carries only modulus and private exponent,
			// GetRsaKeyPair on the RSA object gives the full private key with its CRT values.
			store.SetKeyEntry(FileNames, new AsymmetricKeyEntry(DotNetUtilities.GetRsaKeyPair((RSA)Generator.RSA).Private),
				new X509CertificateEntry[] { new X509CertificateEntry(DotNetUtilities.FromX509Certificate(Certificate)) });
			using (MemoryStream ms = new MemoryStream())
			{
				store.Save(ms, Password.ToCharArray(), new SecureRandom());
				return ms.ToArray();
			}
		}

		private static X509Certificate2 privateIssueClientCertificate(AsymmetricKeyParameter ClientPublicKey, AsymmetricKeyParameter PrivateKey, string PathToAuthorityPfx, string Password, DateTime BeginValidAt, DateTime ValidityEndsAt, string FileNames, X509Name SubjectName)
		{
			return privateIssueClientCertificate(ClientPublicKey, PrivateKey, PathToAuthorityPfx, Password, BeginValidAt, ValidityEndsAt, FileNames, SubjectName, SignatureAlghoritm.SHA256withRSA);
		}
		private static X509Certificate2 privateIssueClientCertificate(AsymmetricKeyParameter ClientPublicKey, AsymmetricKeyParameter PrivateKey, string PathToAuthorityPfx, string Password, DateTime BeginValidAt, DateTime ValidityEndsAt, string FileNames, X509Name SubjectName, SignatureAlghoritm SignatureAlghoritm)
		{
			AsymmetricKeyEntry subjectKeyEntry = null;
			X509CertificateEntry[] certificateChain = null;
			X509Certificate[] X509CertificateChain = null;

			// The store is opened with the authority's password. The loop stops at the first alias
			// that has a private key; if no alias has one, alias is left at the last alias listed.
			Pkcs12Store store = new Pkcs12StoreBuilder().Build();
			store.Load(new FileStream(PathToAuthorityPfx, FileMode.Open, FileAccess.Read), Password.ToCharArray());
			string alias = null;
			foreach(string str in store.Aliases)
			{
				alias = str;
				if (store.IsKeyEntry(alias))
						break;
			}
			subjectKeyEntry = store.GetKey(alias);
			certificateChain = store.GetCertificateChain(alias);

			// BouncyCastle returns the chain starting with the key's own certificate, so index 0
			// is the authority certificate whose key identifier the client certificate refers to.
			X509CertificateChain = new X509Certificate[certificateChain.Length];
			for(int I = 0; I < certificateChain.Length; I++)
			{
					X509CertificateChain[I] = certificateChain[I].Certificate;
			}

			X509Certificate mAuthorityCertificate = X509CertificateChain[0];
			X509V3CertificateGenerator generator = new X509V3CertificateGenerator();

			generator.SetIssuerDN(mAuthorityCertificate.IssuerDN);
			generator.SetNotBefore(BeginValidAt);
			generator.SetNotAfter(ValidityEndsAt);
			generator.SetPublicKey(ClientPublicKey);
			generator.SetSubjectDN(SubjectName);
			generator.SetSerialNumber(GenerateSerialNumber());
	
			privateModifyAuthorityForClientIdentifier(ref generator, ClientPublicKey, mAuthorityCertificate);
			// Signed with the authority's key from the store; the PrivateKey argument is not used
			// for signing.
			// The enum name is passed as the algorithm string, so member names must match names
			// BouncyCastle recognises.
			X509Certificate x509certificate = generator.Generate(new Asn1SignatureFactory(SignatureAlghoritm.ToString(), subjectKeyEntry.Key));
			return new X509Certificate2(x509certificate.GetEncoded());

		}


		private static X509Crl privateGenerateCLR(X509Name issuer, AsymmetricKeyParameter PrivateKey)
		{
			return privateGenerateCLR(issuer, PrivateKey, SignatureAlghoritm.SHA256withRSA);
		}
		/// <summary>
		/// The CRL lists no revoked certificates and runs from now until one year later. It is
		/// signed with the given private key, which must match the issuer's certificate for the
		/// list to verify.
		/// </summary>
		private static X509Crl privateGenerateCLR(X509Name issuer, AsymmetricKeyParameter PrivateKey, SignatureAlghoritm SignatureAlghoritm)
		{
			X509V2CrlGenerator generator = new X509V2CrlGenerator();
			generator.SetIssuerDN(issuer);
			generator.SetThisUpdate(DateTime.Now);
			generator.SetNextUpdate(DateTime.Now.AddYears(1));
			return generator.Generate(new Asn1SignatureFactory(SignatureAlghoritm.ToString(), PrivateKey));
		}
		
		private static X509Certificate2 privateGenerateCACertificate(AsymmetricKeyParameter PublicKey, AsymmetricKeyParameter PrivateKey, X509Name Issuer, DateTime BeginValidAt, DateTime ValidityEndsAt, string CrlUrl, string FileNames)
		{
			return privateGenerateCACertificate(PublicKey, PrivateKey, Issuer, BeginValidAt, ValidityEndsAt, CrlUrl, FileNames, SignatureAlghoritm.SHA256withRSA);
		}
		/// <summary>
		/// Issuer is used as both issuer and subject, and the certificate is signed with the
		/// private key of the same pair, so the result is self-signed.
		/// </summary>
		private static X509Certificate2 privateGenerateCACertificate(AsymmetricKeyParameter PublicKey, AsymmetricKeyParameter PrivateKey, X509Name Issuer, DateTime BeginValidAt, DateTime ValidityEndsAt, string CrlUrl, string FileNames, SignatureAlghoritm SignatureAlghoritm)
		{
			X509Certificate2 x509cert = null;

			X509V3CertificateGenerator generator = new X509V3CertificateGenerator();
			generator.SetIssuerDN(Issuer);
			generator.SetNotBefore(BeginValidAt);
			generator.SetNotAfter(ValidityEndsAt);
			generator.SetSubjectDN(Issuer);
			generator.SetPublicKey(PublicKey);
			generator.SetSerialNumber(GenerateSerialNumber());
            
			DistributionPoint[] dp =new  DistributionPoint[1];
            
			// The CRL location is the base URL joined with FileNames plus .crl, with a slash added
			// only when none ends the base. Base a/b or a/b/ with FileNames root both give
			// a/b/root.crl, which matches the .crl file written by
			// GenerateCertificateAuthorityCertificate.
			if(CrlUrl.EndsWith("/"))
				CrlUrl = CrlUrl + FileNames + ".crl";
			else
				CrlUrl = CrlUrl + "/" + FileNames + ".crl";

			// The text is stored as UTF-8 bytes inside the uniform resource identifier name, and
			// the distribution point names neither reasons nor a CRL issuer.
			byte[] CrlUrlInBytes = System.Text.Encoding.UTF8.GetBytes(CrlUrl);
			Asn1OctetString crlString = new DerOctetString(CrlUrlInBytes);
			DistributionPointName dpName = new DistributionPointName(new GeneralNames(new GeneralName(GeneralName.UniformResourceIdentifier, crlString)));
			dp[0] = new DistributionPoint(dpName, null, null);

			generator.AddExtension(X509Extensions.CrlDistributionPoints, false, new CrlDistPoint(dp));

			privateModifyForCaExtensions(ref generator, PublicKey);
			X509Certificate x509cer = generator.Generate(new Asn1SignatureFactory(SignatureAlghoritm.ToString(), PrivateKey));

			// CheckValidity throws when the current time is outside BeginValidAt to
			// ValidityEndsAt, so a period starting later than now makes generation fail. Verify
			// checks the new signature against PublicKey and throws if the pair does not match.
			x509cer.CheckValidity();
			x509cer.Verify(PublicKey);

			x509cert = new X509Certificate2(x509cer.GetEncoded());
			return x509cert;
		}

		private static void privateModifyForCaExtensions(ref X509V3CertificateGenerator Generator, AsymmetricKeyParameter PublicKey)
		{
			// BasicConstraints(3) marks the certificate as a CA and allows at most three further
			// CA certificates below it; the extension is critical.
			Generator.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(3));
			// Authority Identifier
			privateModifyAuthorityKeyIdentifier(ref Generator, PublicKey);
		}

		private static void privateModifyAuthorityForClientIdentifier(ref X509V3CertificateGenerator Generator, AsymmetricKeyParameter PublicKey, X509Certificate certificate)
		{
			// The client key is limited to digital signature and data encipherment, and the
			// extension is marked critical, so verifiers must enforce it.
			Generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DataEncipherment | KeyUsage.DigitalSignature));
			// The authority key identifier names the CA's key (its subject key identifier), its
			// issuer and serial number.
			Generator.AddExtension(X509Extensions.AuthorityKeyIdentifier, false, new AuthorityKeyIdentifierStructure(certificate));
			Generator.AddExtension(X509Extensions.SubjectKeyIdentifier, false, new SubjectKeyIdentifierStructure(PublicKey));
		}

		private static void privateModifyAuthorityKeyIdentifier(ref X509V3CertificateGenerator Generator, AsymmetricKeyParameter PublicKey)
		{
			// Both identifiers are taken from the same public key, so a self-signed certificate
			// carries equal authority and subject key ids. Client certificates later copy this
			// subject key id into their own authority key identifier.
			Generator.AddExtension(X509Extensions.AuthorityKeyIdentifier, false, new AuthorityKeyIdentifierStructure(PublicKey));
			Generator.AddExtension(X509Extensions.SubjectKeyIdentifier, false, new SubjectKeyIdentifierStructure(PublicKey));
		}
		#endregion

		#region Public Enums

		/// <summary>
		/// Every private overload without this argument uses SHA256withRSA, and no public method
		/// lets a caller choose another member.
		/// </summary>
		public enum SignatureAlghoritm
		{
			MD2withRSA,
			MD5withRSA,
			SHA1withRSA,
			SHA224withRSA,
			SHA256withRSA,
			SHA384withRSA,
			SHA512withRSA,
			RIPEMD160withRSA,
			RIPEMD128withRSA,
			RIPEMD256withRSA
		}
		#endregion
	}


}
