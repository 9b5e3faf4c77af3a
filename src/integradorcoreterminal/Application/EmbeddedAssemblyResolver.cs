/*
 * Resolves assembly load requests for the current application domain from manifest resources in
 * the executing assembly. Attach subscribes OnAssemblyResolve to AppDomain.AssemblyResolve, and
 * each request then goes through ResolveAssembly. ResolveAssembly first checks a cache of names
 * that already failed, then reuses a loaded assembly with the same simple name and culture.
 * Otherwise it looks up a resource name in m_Versions, reads that resource (inflating it when its
 * name ends with a configured suffix) and loads it, adding symbol bytes from m_Exts when an entry
 * exists. The three dictionaries are static and shared by every caller, and only m_Ignore is
 * locked.
 */
using integradorcoreterminal.Infrastructure;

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
		/// <summary>
		/// Holds names whose embedded lookup failed, so ResolveAssembly returns null for them at
		/// once. Every access locks the dictionary itself because the resolve event can be raised
		/// on several threads.
		/// </summary>
		private static readonly Dictionary<string, bool> m_Ignore;

		/// <summary>
		/// Maps a lookup key (lower-case simple name, or the culture-formatted form built in
		/// LoadAssembly) to the manifest resource that holds the assembly image. The static
		/// constructor adds two entries.
		/// </summary>
		private static readonly Dictionary<string, string> m_Versions;

		/// <summary>
		/// Uses the same keys as m_Versions but points to resources with symbol bytes. It starts
		/// empty, and LoadAssembly passes symbols only for keys found here.
		/// </summary>
		private static readonly Dictionary<string, string> m_Exts;

		/// <summary>
		/// The handler is created on the first Attach call and the same instance is reused
		/// afterwards.
		/// </summary>
		private static ResolveEventHandler m_ResolveEventHandler;

		static EmbeddedAssemblyResolver()
		{
			m_Ignore = new Dictionary<string, bool>();
			m_Versions = new Dictionary<string, string>();
			m_Exts = new Dictionary<string, string>();
			m_Versions.Add(StringResources.GetString(5015), StringResources.GetString(5044));
			m_Versions.Add(StringResources.GetString(5105), StringResources.GetString(5140));
		}

		/// <summary>
		/// Turns a null culture into the empty string, so a request without culture information
		/// compares equal to a loaded neutral assembly in FindLoadedAssembly.
		/// </summary>
		private static string GetCultureName(CultureInfo culture)
		{
			if (culture == null)
			{
				return "";
			}
			return culture.Name;
		}

		/// <summary>
		/// Returns the first assembly already loaded in the current domain whose simple name and
		/// culture name match the request. Version and public key are not compared. The start
		/// index, the step and both comparison modes are read from DataResources.
		/// </summary>
		private static Assembly FindLoadedAssembly(AssemblyName assemblyName)
		{
			AppDomain appDomain = AppDomain.CurrentDomain;
			Assembly[] array = appDomain.GetAssemblies();
			for (int i = DataResources.ReadInt32(1056); i < array.Length; i += DataResources.ReadInt32(1068))
			{
				Assembly assembly = array[i];
				AssemblyName loadedName = assembly.GetName();
				if (string.Equals(loadedName.Name, assemblyName.Name, (StringComparison)DataResources.ReadInt32(1060)) && string.Equals(GetCultureName(loadedName.CultureInfo), GetCultureName(assemblyName.CultureInfo), (StringComparison)DataResources.ReadInt32(1064)))
				{
					return assembly;
				}
			}
			return null;
		}

		/// <summary>
		/// Copies in chunks the size of a buffer whose length comes from DataResources. The loop
		/// stops when Read returns 0, which marks the end of the source.
		/// </summary>
		private static void CopyStream(Stream source, Stream destination)
		{
			byte[] array = new byte[DataResources.ReadInt32(1072)];
			int count;
			while ((count = source.Read(array, DataResources.ReadInt32(1080), array.Length)) != 0)
			{
				destination.Write(array, DataResources.ReadInt32(1076), count);
			}
		}

		/// <summary>
		/// Names that end with the suffix from StringResources are deflate-compressed. They are
		/// inflated completely into a MemoryStream rewound to a position from DataResources, and
		/// the compressed stream is disposed before returning. The caller therefore gets a stream
		/// with a known Length, which ReadStream needs. Any other name returns the manifest stream
		/// directly, or null when no resource has that name.
		/// </summary>
		private static Stream GetResourceStream(string resourceName)
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			if (resourceName.EndsWith(StringResources.GetString(4991)))
			{
				using (Stream compressedStream = assembly.GetManifestResourceStream(resourceName))
				{
					using (DeflateStream deflateStream = new DeflateStream(compressedStream, (CompressionMode)DataResources.ReadInt32(1084)))
					{
						MemoryStream result2 = new MemoryStream();
						CopyStream(deflateStream, result2);
						result2.Position = DataResources.ReadInt32(1088);
						return result2;
					}
				}
			}
			return assembly.GetManifestResourceStream(resourceName);
		}

		/// <summary>
		/// Returns null when the key has no entry, and LoadAssembly treats that as "not embedded
		/// here".
		/// </summary>
		private static Stream GetResourceStream(Dictionary<string, string> resources, string name)
		{
			string text = null;
			if (resources.TryGetValue(name, out text))
			{
				return GetResourceStream(text);
			}
			return null;
		}

		/// <summary>
		/// The buffer is exactly Length bytes, and the checked conversion throws OverflowException
		/// for a stream longer than int.MaxValue. A single Read call requests the whole length.
		/// </summary>
		private static byte[] ReadStream(Stream stream)
		{
			byte[] b = new byte[checked((int)stream.Length)];

			stream.Read(b, DataResources.ReadInt32(1092), b.Length);

			return b;
		}

		private static Assembly LoadAssembly(Dictionary<string, string> versions, Dictionary<string, string> exts, AssemblyName assemblyName)
		{
			// The key is lower-cased, so a request for "Foo.Bar" and one for "foo.bar" find the
			// same entry. When a specific culture is given, such as a satellite resource for
			// "es-ES", the key is rebuilt from a format string with the culture name first and the
			// name second.
			string text = assemblyName.Name.ToLowerInvariant();
			if (assemblyName.CultureInfo != null && !string.IsNullOrEmpty(assemblyName.CultureInfo.Name))
			{
				text = string.Format(StringResources.GetString(5000), assemblyName.CultureInfo.Name, text);
			}
			byte[] array;
			// A null stream here means there is no image resource, so the method returns null
			// before the symbol lookup. ResolveAssembly then records the name as failed.
			using (Stream assemblyStream = GetResourceStream(versions, text))
			{
				if (assemblyStream == null)
				{
					return null;
				}
				array = ReadStream(assemblyStream);
			}
			// When a symbols resource exists under the same key, both byte arrays go to
			// Assembly.Load. Otherwise the image is loaded alone.
			using (Stream symbolsStream = GetResourceStream(exts, text))
			{
				if (symbolsStream != null)
				{
					byte[] symbols = ReadStream(symbolsStream);
					return Assembly.Load(array, symbols);
				}
			}
			return Assembly.Load(array);
		}

		/// <summary>
		/// Works in this order: failed-name cache, already loaded assembly, embedded resource, then
		/// a last fallback. On failure the name goes into m_Ignore before the fallback
		/// Assembly.Load. If that load raises AssemblyResolve again, the nested call returns null
		/// at once instead of recursing. The fallback runs only when the requested flags equal a
		/// value read from DataResources.
		/// </summary>
		public static Assembly ResolveAssembly(string name)
		{
			lock (m_Ignore)
			{
				if (m_Ignore.ContainsKey(name))
				{
					return null;
				}
			}
			// AssemblyName parses the full display name, so a malformed name string throws here
			// instead of returning null.
			AssemblyName assemblyName = new AssemblyName(name);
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
					m_Ignore[name] = DataResources.ReadInt32(1096) != 0;
				}
				if ((int)assemblyName.Flags == DataResources.ReadInt32(1100))
				{
					assembly = Assembly.Load(assemblyName);
				}
			}
			return assembly;
		}

		private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
		{
			return ResolveAssembly(args.Name);
		}

		/// <summary>
		/// Adds the handler to the current domain's AssemblyResolve event. The runtime raises that
		/// event only after its own probing has failed to find an assembly.
		/// </summary>
		public static void Attach()
		{
			AppDomain appDomain = AppDomain.CurrentDomain;
			if (m_ResolveEventHandler == null)
			{
				m_ResolveEventHandler = new ResolveEventHandler(OnAssemblyResolve);
			}
			appDomain.AssemblyResolve += m_ResolveEventHandler;
		}
	}
}
