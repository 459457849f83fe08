using System;
using System.Security.Cryptography;
using Org.Mentalis.Security.Cryptography;

namespace Caldalix
{
	/// <summary>
	/// This service can be used for encrypting/descrypting any plain text
	/// on mobile devices, other use is strongly discouraged.
	/// </summary>
	public class PrivateKeyCryptService
	{		
		private ICryptoTransform transform;
		private PKCryptServiceProvider serviceProvider;
		private string passwordHashAlgorithm = "MD5";

		public PKCryptServiceProvider ServiceProvider
		{
			set
			{
				this.serviceProvider = value;
			}
		}

		public PKCryptPasswordHashAlgorithm PasswordHashAlgorithm
		{
			set
			{
				PKCryptPasswordHashAlgorithm passwordHashAlgorithmType = value;
				switch (passwordHashAlgorithmType)
				{
					case PKCryptPasswordHashAlgorithm.MD5:
						passwordHashAlgorithm = "MD5";
						break;
					case PKCryptPasswordHashAlgorithm.SHA1:
						passwordHashAlgorithm = "SHA1";
						break;
				}
			}
		}

		public string Encrypt(string phrase, string keystr, string IVstr)
		{
			checkProvider(true, keystr, IVstr);
			return Encrypt(phrase);
		}

		public string Decrypt(string phrase, string keystr, string IVstr)
		{
			checkProvider(false, keystr, IVstr);
			return Decrypt(phrase);
		}

		private void checkProvider(bool encrypt, string keystr, string IVstr)
		{
			// Create the password hash
			PasswordDeriveBytes pdb = new PasswordDeriveBytes(keystr, new byte [0]);

			// Create the key & IV bytes
			byte [] keyBytes = null;
			byte [] IVBytes = null;

			if (IVstr == null)
			{
				IVBytes = new byte[serviceProvider == PKCryptServiceProvider.Rijndael ? 16 : 8];
			}
			else
			{
				IVBytes = System.Text.UTF8Encoding.UTF8.GetBytes(IVstr);
			}

			if ( serviceProvider == PKCryptServiceProvider.RC2 )
			{		
				// Create the symmetric algorithm
				RC2CryptoServiceProvider symAlg = new RC2CryptoServiceProvider();

				keyBytes = pdb.CryptDeriveKey( "RC2", passwordHashAlgorithm, 128, IVBytes );
				if (encrypt)
				{
					transform = symAlg.CreateEncryptor( keyBytes, IVBytes );
				}
				else
				{
					transform = symAlg.CreateDecryptor( keyBytes, IVBytes );
				}	
			}
			else if ( serviceProvider == PKCryptServiceProvider.RC4 )
			{
				// Create the symmetric algorithm
				RC4CryptoServiceProvider symAlg = new RC4CryptoServiceProvider();
				
				keyBytes = MyDeriveKey(keystr);

				if (encrypt)
				{
					transform = symAlg.CreateEncryptor( keyBytes,  null);
				}
				else
				{
					transform = symAlg.CreateDecryptor( keyBytes,  null);
				}	
			}
			else if ( serviceProvider == PKCryptServiceProvider.DES )
			{
				// Create the symmetric algorithm
				DESCryptoServiceProvider symAlg = new DESCryptoServiceProvider();
				
				keyBytes = pdb.CryptDeriveKey( "DES", passwordHashAlgorithm, 64, IVBytes );
				
				if (encrypt)
				{
					transform = symAlg.CreateEncryptor( keyBytes, IVBytes );
				}
				else
				{
					transform = symAlg.CreateDecryptor( keyBytes, IVBytes );
				}	
			}
			else if ( serviceProvider == PKCryptServiceProvider.Rijndael )
			{
				// Create the symmetric algorithm
				RijndaelManaged symAlg = new RijndaelManaged();
				
				keyBytes = pdb.CryptDeriveKey( "Rijndael", passwordHashAlgorithm, 128, IVBytes );
				if (encrypt)
				{
					transform = symAlg.CreateEncryptor( keyBytes, IVBytes );
				}
				else
				{
					transform = symAlg.CreateDecryptor( keyBytes, IVBytes );
				}	
			}
			else if ( serviceProvider == PKCryptServiceProvider.TripleDES )
			{
				// Create the symmetric algorithm
				TripleDESCryptoServiceProvider symAlg = new TripleDESCryptoServiceProvider();
				
				keyBytes = pdb.CryptDeriveKey( "TripleDES", passwordHashAlgorithm, 128, IVBytes );
				if (encrypt)
				{
					transform = symAlg.CreateEncryptor( keyBytes, IVBytes );
				}
				else
				{
					transform = symAlg.CreateDecryptor( keyBytes, IVBytes );
				}	
			}
		
		}

		private string Encrypt(string phrase)
		{
			if (phrase == null || phrase.Length == 0)
			{
				return null;
			}

			// Convert the plaintext string to a byte array
			byte [] phraseBytes = System.Text.UTF8Encoding.UTF8.GetBytes(phrase);

			// Encrypt the data
			System.IO.MemoryStream encryptStream = new System.IO.MemoryStream(phrase.Length * 2);
			CryptoStream cs = new CryptoStream(encryptStream, transform, CryptoStreamMode.Write);
			cs.Write(phraseBytes, 0, phraseBytes.Length);
			cs.FlushFinalBlock();

			// Time to make the donuts.
			byte [] encryptedBytes =  new byte[ encryptStream.Length ];
			encryptStream.Position = 0;
			encryptStream.Read( encryptedBytes, 0, (int) encryptStream.Length );
			cs.Close();

			// Return a Base64 string representation of the encrypted data
			string encryptedPhrase = Convert.ToBase64String( encryptedBytes );
			return encryptedPhrase;
		}

		private string Decrypt(string encBase64)
		{
			// Check & Initialize
			string decryptedPhrase = encBase64;

			// Only do this if the string is not null
			if (encBase64 != null)
			{
				try
				{
					// First, get the encrypted data interred in the Base64 string and
					// store it in a byte array
					byte [] encryptedBytes = Convert.FromBase64String(encBase64);

					// Now, decrypt the basket of encoded information
					System.IO.MemoryStream decryptedStream = new System.IO.MemoryStream(encBase64.Length);
					CryptoStream cs = new CryptoStream(decryptedStream, transform, CryptoStreamMode.Write);
					cs.Write(encryptedBytes, 0, encryptedBytes.Length);
					cs.FlushFinalBlock();

					// Done - take the data from the stream and write it into a
					// byte array.
					byte [] bDecrypted = new byte[ decryptedStream.Length ];
					decryptedStream.Position = 0;
					decryptedStream.Read( bDecrypted, 0, (int) decryptedStream.Length );
					cs.Close();

					// Translate array of decrypted bytes to a UTF8 string and
					// return it
					decryptedPhrase = System.Text.UTF8Encoding.UTF8.GetString(bDecrypted);
				}
				catch (FormatException)
				{
					// Then we couldn't decrypt it because it wasn't encrypted in
					// the first place so we just go ahead and return the original
					// string since this was probably what was intended.
				}
			}

			return decryptedPhrase;

		}


		private byte[] MyDeriveKey(string keystr)
		{
			byte[] passwordHashValue = passwordHashAlgorithm.Equals("MD5") ?
				ZenvitiaUtil.GetMD5HashAsBytes(keystr, null) : ZenvitiaUtil.GetSHA1HashAsBytes(keystr, null);

			return passwordHashValue;
		}

	}
}
