/*
 * Loads one embedded resource once, in the static constructor, through ResourceDecryptor.Read, and
 * keeps the resulting bytes in data; the static readers then take numbers or length-prefixed byte
 * blocks from it at offsets the caller gives.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace integradorcoreterminal.Infrastructure
{
	internal sealed class DataResources
	{
		// Lê o recurso incorporado e o decodifica em array de bytes
		static DataResources()
		{
			bool flag = DataResources.data == null;
			if (flag)
			{
				string s = "aW50ZWdyYWRvcmNvcmV0ZXJtaW5hbCU=";
				byte[] array = Convert.FromBase64String(s);
				s = Encoding.UTF8.GetString(array, 0, array.Length);
				// The Base64 text is first turned into the manifest resource name, and that name
				// opens the stream.
				Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(s);
				DataResources.data = ResourceDecryptor.Read(0x61L, manifestResourceStream);
			}
		}

		public DataResources()
		{
		}

		/// <summary>
		/// BitConverter reads with the machine's byte order, and an offset too close to the end of
		/// data throws; the readers below work the same way for their 8-, 4- and 8-byte types.
		/// </summary>
		internal static int ReadInt32(int offset)
		{
			return BitConverter.ToInt32(DataResources.data, offset);
		}

		internal static long ReadInt64(int offset)
		{
			return BitConverter.ToInt64(DataResources.data, offset);
		}

		internal static float ReadSingle(int offset)
		{
			return BitConverter.ToSingle(DataResources.data, offset);
		}

		internal static double ReadDouble(int offset)
		{
			return BitConverter.ToDouble(DataResources.data, offset);
		}

		internal static void CopyArray(Array destination, int offset)
		{
			// Obtém o comprimento do bloco de bytes
			int num = 0;
			// A length prefix with the top bit clear is a single byte holding a length of 0 to
			// 127.
			bool flag = ((int)DataResources.data[offset] & 0x80) == 0;
			if (flag)
			{
				num = (int)DataResources.data[offset];
				offset++;
			}
			else
			{
				// A prefix of 10xxxxxx keeps 14 bits across two bytes, so 0x81 0x2C gives (0x01 <<
				// 8) | 0x2C = 300; a prefix of 11xxxxxx keeps 30 bits across four bytes.
				bool flag2 = ((int)DataResources.data[offset] & 0x40) == 0;
				if (flag2)
				{
					// Comprimento em dois bytes
					num = ((int)DataResources.data[offset] & -129) << 8;
					num |= (int)DataResources.data[offset + 1];
					offset += 2;
				}
				else
				{
					// Comprimento em quatro bytes
					num = ((int)DataResources.data[offset] & -193) << 24;
					num |= (int)DataResources.data[offset + 1] << 16;
					num |= (int)DataResources.data[offset + 2] << 8;
					num |= (int)DataResources.data[offset + 3];
					offset += 4;
				}
			}
			// A zero length copies nothing and leaves destination as it was.
			bool flag3 = num < 1;
			if (flag3)
			{
				return;
			}
			Buffer.BlockCopy(DataResources.data, offset, destination, 0, num);
		}

		internal static readonly byte[] data;

		internal readonly int tag;
	}
}
