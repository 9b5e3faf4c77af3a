using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace integradorcoreterminal.Infrastructure
{
	/// <summary>
	/// Supplies strings from the decoded embedded resource, looked up by byte offset.
	/// </summary>
	internal sealed class StringResources
	{
		// Lê o recurso incorporado e o decodifica em array de bytes
		static StringResources()
		{
			bool flag = StringResources.data == null;
			if (flag)
			{
				string s = "aW50ZWdyYWRvcmNvcmV0ZXJtaW5hbCQ=";
				// Lê o recurso de string incorporado e o define
				byte[] array = Convert.FromBase64String(s);
				s = Encoding.UTF8.GetString(array, 0, array.Length);
				Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(s);
				StringResources.data = ResourceDecryptor.Read(0x61L, manifestResourceStream);
			}
		}

		public StringResources()
		{
		}

		/// <summary>
		/// The offset must point at a length prefix. It uses the same 1-, 2- or 4-byte scheme as
		/// DataResources.CopyArray.
		/// </summary>
		internal static string GetString(int offset)
		{
			// Obtém o comprimento da matriz de bytes
			int num = 0;
			bool flag = ((int)StringResources.data[offset] & 0x80) == 0;
			if (flag)
			{
				num = (int)StringResources.data[offset];
				offset++;
			}
			else
			{
				bool flag2 = ((int)StringResources.data[offset] & 0x40) == 0;
				if (flag2)
				{
					// Obtém o comprimento da matriz de bytes de um valor de dois bytes
					num = ((int)StringResources.data[offset] & -129) << 8;
					num |= (int)StringResources.data[offset + 1];
					offset += 2;
				}
				else
				{
					// Obtém o comprimento da matriz de bytes de um valor de quatro bytes
					num = ((int)StringResources.data[offset] & -193) << 24;
					num |= (int)StringResources.data[offset + 1] << 16;
					num |= (int)StringResources.data[offset + 2] << 8;
					num |= (int)StringResources.data[offset + 3];
					offset += 4;
				}
			}
			// The length counts UTF-16 bytes, so "ab" has a length of 4. Zero yields string.Empty.
			// Interning makes repeated reads return one shared instance.
			bool flag3 = num < 1;
			string result;
			if (flag3)
			{
				result = string.Empty;
			}
			else
			{
				// Decodifica a string e a internaliza
				result = string.Intern(Encoding.Unicode.GetString(StringResources.data, offset, num));
			}
			return result;
		}

		internal static readonly byte[] data;
	}
}
