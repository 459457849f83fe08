// Stand-in for Org.Mentalis.Security.Cryptography's RC4 provider, written from its one caller
// (PrivateKeyCryptService): a SymmetricAlgorithm whose encryptor and decryptor run the RC4 stream cipher.
using System;
using System.Security.Cryptography;

namespace Org.Mentalis.Security.Cryptography
{
	public class RC4CryptoServiceProvider : SymmetricAlgorithm
	{
		public RC4CryptoServiceProvider()
		{
			LegalKeySizesValue = new KeySizes[] { new KeySizes(40, 2048, 8) };
			LegalBlockSizesValue = new KeySizes[] { new KeySizes(8, 8, 0) };
			BlockSizeValue = 8;
			KeySizeValue = 128;
			FeedbackSizeValue = 8;
		}

		public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
		{
			return new RC4Transform(rgbKey);
		}

		public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
		{
			return new RC4Transform(rgbKey);
		}

		public override void GenerateIV()
		{
			IVValue = new byte[0];
		}

		public override void GenerateKey()
		{
			KeyValue = new byte[KeySizeValue / 8];
			RandomNumberGenerator.Create().GetBytes(KeyValue);
		}
	}

	internal class RC4Transform : ICryptoTransform
	{
		private byte[] state = new byte[256];
		private int x, y;

		public RC4Transform(byte[] key)
		{
			for (int i = 0; i < 256; i++)
				state[i] = (byte)i;
			for (int i = 0, j = 0; i < 256; i++)
			{
				j = (j + state[i] + key[i % key.Length]) & 0xFF;
				byte t = state[i]; state[i] = state[j]; state[j] = t;
			}
		}

		public bool CanReuseTransform { get { return false; } }
		public bool CanTransformMultipleBlocks { get { return true; } }
		public int InputBlockSize { get { return 1; } }
		public int OutputBlockSize { get { return 1; } }

		public int TransformBlock(byte[] input, int inputOffset, int count, byte[] output, int outputOffset)
		{
			for (int n = 0; n < count; n++)
			{
				x = (x + 1) & 0xFF;
				y = (y + state[x]) & 0xFF;
				byte t = state[x]; state[x] = state[y]; state[y] = t;
				output[outputOffset + n] = (byte)(input[inputOffset + n] ^ state[(state[x] + state[y]) & 0xFF]);
			}
			return count;
		}

		public byte[] TransformFinalBlock(byte[] input, int inputOffset, int count)
		{
			byte[] output = new byte[count];
			TransformBlock(input, inputOffset, count, output, 0);
			return output;
		}

		public void Dispose() { }
	}
}
