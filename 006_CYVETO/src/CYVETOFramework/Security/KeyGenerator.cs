/*
 * Wraps a 1024-bit RSA key pair from the .NET crypto provider, made in the constructor and
 * replaced by GenerateNew, and exports it as BouncyCastle key parameters on each property read.
 * After Clear, Generated is false and RSA, PublicKey and PrivateKey return null.
 */
using System.Security.Cryptography;

using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Crypto.Parameters;

namespace CYVETO.CYVETOFramework.Security
{
	/// <summary>
	/// Summary description for KeyGenerator.
	/// </summary>
	public class KeyGenerator
	{
	   protected  RSACryptoServiceProvider mCrypto;
	
		public KeyGenerator()
		{
			GenerateNew();
		}

		#region " Public methods "

		public virtual bool Generated
		{

			get
			{
				if (mCrypto == null)
				{

					return false;

				}
				else
				{

					return true;

				}
			}
		}

		/// <summary>
		/// Every call makes a new key pair (no named CSP container, which would give the key
		/// already stored there).
		/// </summary>
		public virtual void GenerateNew()
		{

			mCrypto = new RSACryptoServiceProvider(1024);

		}


		public virtual void Clear()
		{

			mCrypto = null;

		}

		public  AsymmetricAlgorithm RSA
		{
			get
			{
				return mCrypto;
			}
		}


		public AsymmetricKeyParameter PublicKey
		{
			get
			{
				if (Generated == true)
				{

					RSAParameters p = mCrypto.ExportParameters(false);
					// BigInteger(1, bytes) reads the big-endian bytes as a positive number, so a
					// leading byte of 0x80 or higher is not taken as a sign.
					return new RsaKeyParameters(false, new BigInteger(1, p.Modulus), new BigInteger(1, p.Exponent));

				}
				else
				{

					return null;

				}
			}
		}

		public AsymmetricKeyParameter PrivateKey
		{
			get
			{
				if (Generated == true)
				{

					RSAParameters p = mCrypto.ExportParameters(true);
					// Only modulus and private exponent are passed on, without the CRT values.
					return new RsaKeyParameters(true, new BigInteger(1, p.Modulus), new BigInteger(1, p.D));

				}
				else
				{

					return null;

				}
			}
		}
		#endregion
	}
}
