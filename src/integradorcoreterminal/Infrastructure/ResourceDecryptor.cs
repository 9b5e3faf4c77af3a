/*
 * Turns an embedded resource stream into bytes: Decode reads a flag value from the stream header,
 * then, according to its bits, DES-decrypts the data, inflates it, or both, through two shared
 * static MemoryStream buffers. Read sends calls through ReadSynchronized, which runs Decode
 * between CHR.S and KHR.S calls on syncRoot. On HostProtectionException, Read falls back to an
 * unlocked Decode. DataResources and StringResources each call Read once from their static
 * constructors.
 */
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;

namespace integradorcoreterminal.Infrastructure
{
	internal sealed class ResourceDecryptor
	{
		// Cria variáveis de sincronização e buffers
		static ResourceDecryptor()
		{
			ResourceDecryptor.decryptBuffer = HER.S;
			ResourceDecryptor.inflateBuffer = HER.S;
			// decryptCapacity set to int.MaxValue and inflateCapacity set to int.MinValue are
			// sentinels that Decode tests to choose a buffer size; the SHR.S(0) assignments below
			// replace the HER.S ones.
			ResourceDecryptor.decryptCapacity = int.MaxValue;
			ResourceDecryptor.inflateCapacity = int.MinValue;
			ResourceDecryptor.decryptBuffer = SHR.S(0);
			ResourceDecryptor.inflateBuffer = SHR.S(0);
			ResourceDecryptor.syncRoot = CGV.S();
		}

		public ResourceDecryptor()
		{
		}

		private static string GetAssemblyName(Assembly assembly)
		{
			string text = RHR.S(assembly);
			// Pesquisa vírgula no nome do assembly
			int num = VHR.S(text, ',');
			// A comma found at index 0 or later cuts the text at that index; with no comma, the
			// whole text is returned.
			bool flag = num >= 0;
			if (flag)
			{
				text = XVR.S(text, 0, num);
			}
			return text;
		}

		private static byte[] GetPublicKeyToken(Assembly assembly)
		{
			byte[] result;
			try
			{
				string text = RHR.S(assembly);
				int num = BZV.S(text, "PublicKeyToken=");
				bool flag = num < 0;
				if (flag)
				{
					num = BZV.S(text, "publickeytoken=");
				}
				if (num < 0)
				{
					return GXR.S;
				}
				// 15 is the length of "PublicKeyToken=", so num now points at the token's first
				// character; an 'n' or 'N' there returns GXR.S instead.
				num += 15;
				if (EHR.S(text, num) == 'n' || EHR.S(text, num) == 'N')
				{
					return GXR.S;
				}
				string value = XVR.S(text, num, 16);
				// Sixteen hex digits parse into one 64-bit long, which matches the 8-byte IV this
				// value may replace; any exception in this method returns null.
				long num2 = XHR.S(value, NumberStyles.HexNumber);
				result = HHR.S(num2);
				FHR.S(result);
			}
			catch
			{
				return null;
			}
			return result;
		}

		// Lê os bytes do stream sob bloqueio
		internal static byte[] ReadSynchronized(Stream stream)
		{
			object obj = ResourceDecryptor.syncRoot;
			CHR.S(obj);
			try
			{
				return ResourceDecryptor.Decode(0x61L, stream);
			}
			finally
			{
				KHR.S(obj);
			}
		}

		internal static byte[] Read(long seed, Stream stream)
		{
			try
			{
				return ResourceDecryptor.ReadSynchronized(stream);
			}
			catch (HostProtectionException)
			{
				return ResourceDecryptor.Decode(0x61L, stream);
			}
		}

		// Descriptografa e descompacta o conteúdo do stream em bytes
		internal static byte[] Decode(long seed, Stream input)
		{
			Stream source = input;
			MemoryStream output = HER.S;
			// The loop calls IHR.S three times (num is 1, 2 and 3) before the fourth call supplies
			// the flags.
			int num = 1;
			while (num < 4)
			{
				IHR.S(input);
				num++;
			}
			ushort flags = (ushort)IHR.S(input);
			// Flags are stored complemented: a read of 0xF5 becomes 0xFF0A, which has both bit 2
			// (DES) and bit 8 (inflate) set.
			flags = (ushort)~flags;
			bool flag = (flags & 2) != 0;
			if (flag)
			{
				DESCryptoServiceProvider des = PHR.S();
				byte[] key = WXR.S(8);
				OZV.S(input, key, 0, 8);
				GZV.S(des, key);
				byte[] iv = WXR.S(8);
				OZV.S(input, iv, 0, 8);
				bool emptyIv = true;
				int index = 0;
				while (index < (int)ByteArrayLength.Of(iv))
				{
					byte b = iv[index];
					if (b != 0)
					{
						emptyIv = false;
						break;
					}
					index++;
				}
				// An IV of all zero bytes is replaced with GetPublicKeyToken of the assembly from
				// TUV.S().
				if (emptyIv)
				{
					iv = ResourceDecryptor.GetPublicKeyToken(TUV.S());
				}
				MZV.S(des, iv);
				bool flag3 = ResourceDecryptor.decryptBuffer == null;
				if (flag3)
				{
					// When decryptBuffer is null, the int.MaxValue sentinel sizes it from
					// KFR.S(input); any other capacity is used as it is.
					bool flag4 = ResourceDecryptor.decryptCapacity == int.MaxValue;
					if (flag4)
					{
						AHR.S(ResourceDecryptor.decryptBuffer, (int)KFR.S(input));
					}
					else
					{
						AHR.S(ResourceDecryptor.decryptBuffer, ResourceDecryptor.decryptCapacity);
					}
				}
				HFR.S(ResourceDecryptor.decryptBuffer, 0L);
				ICryptoTransform cryptoTransform = TZV.S(des);
				int inputBlockSize = WHR.S(cryptoTransform);
				int outputBlockSize = JHR.S(cryptoTransform);
				byte[] outputBlock = WXR.S(outputBlockSize);
				byte[] inputBlock = WXR.S(WHR.S(cryptoTransform));
				int position = (int)QHR.S(input);
				// The strict < leaves the last block for the final transform: with 24 bytes from
				// position 0 and 8-byte blocks, positions 0 and 8 go through the loop and bytes 16
				// to 23 go to YHR.S.
				while (position + inputBlockSize < KFR.S(input))
				{
					OZV.S(input, inputBlock, 0, inputBlockSize);
					int count = OHR.S(cryptoTransform, inputBlock, 0, inputBlockSize, outputBlock, 0);
					LMV.S(ResourceDecryptor.decryptBuffer, outputBlock, 0, count);
					position += inputBlockSize;
				}
				OZV.S(input, inputBlock, 0, (int)(KFR.S(input) - position));
				byte[] finalBlock = YHR.S(cryptoTransform, inputBlock, 0, (int)(KFR.S(input) - position));
				LMV.S(ResourceDecryptor.decryptBuffer, finalBlock, 0, (int)ByteArrayLength.Of(finalBlock));
				source = ResourceDecryptor.decryptBuffer;
				HFR.S(source, 0L);
				output = ResourceDecryptor.decryptBuffer;
			}
			bool flag5 = (flags & 8) != 0;
			if (flag5)
			{
				bool flag6 = ResourceDecryptor.inflateBuffer == null;
				if (flag6)
				{
					// The same sentinel scheme applies here: int.MinValue sizes inflateBuffer at
					// twice the source size.
					bool flag7 = ResourceDecryptor.inflateCapacity == int.MinValue;
					if (flag7)
					{
						AHR.S(ResourceDecryptor.inflateBuffer, (int)KFR.S(source) * 2);
					}
					else
					{
						AHR.S(ResourceDecryptor.inflateBuffer, ResourceDecryptor.inflateCapacity);
					}
				}
				HFR.S(ResourceDecryptor.inflateBuffer, 0L);
				DeflateStream deflateStream = XFR.S(source, CompressionMode.Decompress);
				int bufferSize = 1000;
				byte[] buffer = WXR.S(bufferSize);
				int read;
				do
				{
					read = OZV.S(deflateStream, buffer, 0, bufferSize);
					if (read > 0)
					{
						LMV.S(ResourceDecryptor.inflateBuffer, buffer, 0, read);
					}
				}
				while (read >= bufferSize);
				output = ResourceDecryptor.inflateBuffer;
			}
			if (output != null)
			{
				return NMV.S(output);
			}
			// Only when output is null are the input bytes from QHR.S(input) up to KFR.S(input)
			// returned without change.
			byte[] array = WXR.S((int)(KFR.S(input) - QHR.S(input)));
			OZV.S(input, array, 0, (int)ByteArrayLength.Of(array));
			return array;
		}

		// Objeto de sincronização
		private static readonly object syncRoot;

		private static readonly int decryptCapacity;

		private static readonly int inflateCapacity;

		private static readonly MemoryStream decryptBuffer;

		private static readonly MemoryStream inflateBuffer;

		private static readonly byte reserved;
	}
}
