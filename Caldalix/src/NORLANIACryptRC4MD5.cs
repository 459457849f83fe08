/*
 * Encrypts or decrypts a string by running it twice through PrivateKeyCryptService set to RC4,
 * with the key phrase hashed by MD5 unless another algorithm is given.
 */
using System.Security.Cryptography;

namespace Caldalix
{
	/// <summary>
	/// Summary description for NORLANIACrypt.
	/// </summary>
	public class NORLANIACryptRC4MD5
	{
		public static string DecryptString(string EncText, string KeyPhrase)
		{
			return (DecryptString(EncText,KeyPhrase,PKCryptPasswordHashAlgorithm.MD5));
		}

		public static string DecryptString(string EncText, string KeyPhrase, PKCryptPasswordHashAlgorithm alg)
		{
			string decVal;

			decVal = EncText;

			// Mirrors the two passes of EncryptString; callers must pass the same key phrase and
			// hash algorithm that were used to encrypt.
			for (int x = 0; x < 2; x ++)
			{
				PrivateKeyCryptService snd = new PrivateKeyCryptService();
				snd.ServiceProvider = PKCryptServiceProvider.RC4;
				snd.PasswordHashAlgorithm = alg;

				decVal = snd.Decrypt(decVal,KeyPhrase,null);
			}

			return(decVal);

		}

		public static string EncryptString(string phrase, string KeyPhrase)
		{
			return (EncryptString(phrase,KeyPhrase,PKCryptPasswordHashAlgorithm.MD5));
		}

		public static string EncryptString(string phrase, string KeyPhrase, PKCryptPasswordHashAlgorithm alg)
		{
			string encVal;

			encVal = phrase;

			// Each pass encrypts the previous pass's output, not the original phrase.
			for (int x = 0; x < 2; x ++)
			{
				PrivateKeyCryptService snd = new PrivateKeyCryptService();
				snd.ServiceProvider = PKCryptServiceProvider.RC4;
				snd.PasswordHashAlgorithm = alg;

				encVal = snd.Encrypt(encVal,KeyPhrase,null);
			}

			return(encVal);
		}
	}
}
