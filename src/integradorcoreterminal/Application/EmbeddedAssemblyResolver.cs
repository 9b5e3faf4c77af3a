using A;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;

namespace integradorcoreterminal.Application
{
	internal static class EmbeddedAssemblyResolver
	{
		private static readonly Dictionary<string, bool> m_Ignore;

		private static readonly Dictionary<string, string> m_Versions;

		private static readonly Dictionary<string, string> m_Exts;

		private static ResolveEventHandler m_ResolveEventHandler;

		static EmbeddedAssemblyResolver()
		{
			m_Ignore = ZRR.S();
			m_Versions = MRR.S();
			m_Exts = MRR.S();
			GRR.S(m_Versions, StringResources.GetString(5015), StringResources.GetString(5044));
			GRR.S(m_Versions, StringResources.GetString(5105), StringResources.GetString(5140));
		}

		private static string GetCultureName(CultureInfo culture)
		{
			if (culture == null)
			{
				return "";
			}
			return NRR.S(culture);
		}

		private static Assembly FindLoadedAssembly(AssemblyName assemblyName)
		{
			AppDomain appDomain = RFR.S();
			Assembly[] array = VFR.S(appDomain);
			for (int i = DataResources.ReadInt32(1056); i < (int)AssemblyArrayLength.Of(array); i += DataResources.ReadInt32(1068))
			{
				Assembly assembly = array[i];
				AssemblyName loadedName = SFR.S(assembly);
				if (TRR.S(BRR.S(loadedName), BRR.S(assemblyName), (StringComparison)DataResources.ReadInt32(1060)) && TRR.S(GetCultureName(LRR.S(loadedName)), GetCultureName(LRR.S(assemblyName)), (StringComparison)DataResources.ReadInt32(1064)))
				{
					return assembly;
				}
			}
			return null;
		}

		private static void CopyStream(Stream source, Stream destination)
		{
			byte[] array = WXR.S(DataResources.ReadInt32(1072));
			int count;
			while ((count = OZV.S(source, array, DataResources.ReadInt32(1080), (int)ByteArrayLength.Of(array))) != 0)
			{
				LMV.S(destination, array, DataResources.ReadInt32(1076), count);
			}
		}

		private static Stream GetResourceStream(string resourceName)
		{
			Assembly result = TUV.S();
			if (KVR.S(resourceName, StringResources.GetString(4991)))
			{
				using (Stream compressedStream = FFR.S(result, resourceName))
				{
					using (DeflateStream deflateStream = XFR.S(compressedStream, (CompressionMode)DataResources.ReadInt32(1084)))
					{
						MemoryStream result2 = SZV.S();
						CopyStream(deflateStream, result2);
						HFR.S(result2, DataResources.ReadInt32(1088));
						return result2;
					}
				}
			}
			return FFR.S(result, resourceName);
		}

		private static Stream GetResourceStream(Dictionary<string, string> resources, string name)
		{
			string text = null;
			if (EFR.S(resources, name, ref text))
			{
				return GetResourceStream(text);
			}
			return null;
		}

		private static byte[] ReadStream(Stream stream)
		{
			byte[] b = WXR.S(checked((int)KFR.S(stream)));

			int num = OZV.S(stream, b, DataResources.ReadInt32(1092), (int)ByteArrayLength.Of(b));

			return b;
		}

		private static Assembly LoadAssembly(Dictionary<string, string> versions, Dictionary<string, string> exts, AssemblyName assemblyName)
		{
			string text = AFR.S(BRR.S(assemblyName));
			if (LRR.S(assemblyName) != null && !AZV.S(NRR.S(LRR.S(assemblyName))))
			{
				text = XUV.S(StringResources.GetString(5000), NRR.S(LRR.S(assemblyName)), text);
			}
			byte[] array;
			using (Stream assemblyStream = GetResourceStream(versions, text))
			{
				if (assemblyStream == null)
				{
					return VER.S;
				}
				array = ReadStream(assemblyStream);
			}
			using (Stream symbolsStream = GetResourceStream(exts, text))
			{
				if (symbolsStream != null)
				{
					byte[] symbols = ReadStream(symbolsStream);
					return QFR.S(array, symbols);
				}
			}
			return CFR.S(array);
		}

		public static Assembly ResolveAssembly(string name)
		{
			lock (m_Ignore)
			{
				if (PFR.S(m_Ignore, name))
				{
					return null;
				}
			}
			AssemblyName assemblyName = JFR.S(name);
			Assembly assembly = FindLoadedAssembly(assemblyName);
			if (assembly != null)
			{
				return assembly;
			}
			assembly = LoadAssembly(m_Versions, m_Exts, assemblyName);
			if (assembly == null)
			{
				lock (m_Ignore)
				{
					WFR.S(m_Ignore, name, DataResources.ReadInt32(1096) != 0);
				}
				if ((int)OFR.S(assemblyName) == DataResources.ReadInt32(1100))
				{
					assembly = YFR.S(assemblyName);
				}
			}
			return assembly;
		}

		private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
		{
			return ResolveAssembly(IFR.S(args));
		}

		public static void Attach()
		{
			AppDomain appDomain = RFR.S();
			if (m_ResolveEventHandler == null)
			{
				m_ResolveEventHandler = new ResolveEventHandler(OnAssemblyResolve);
			}
			DFR.S(appDomain, m_ResolveEventHandler);
		}
	}
}
