namespace A
{
    // Proxies of library members, one class each, in the style of Proxies.cs.
    internal sealed class YIV
    {
        internal static void S(string message) => System.Diagnostics.Trace.WriteLine(message);

        internal static void S(string message, string category) => System.Diagnostics.Trace.WriteLine(message, category);
    }

    internal sealed class AZV
    {
        internal static bool S(string value) => string.IsNullOrEmpty(value);
    }

    internal sealed class JGV
    {
        internal static bool S(string value) => string.IsNullOrWhiteSpace(value);
    }

    internal sealed class AGV
    {
        internal static string S(string value) => value.Trim();
    }

    internal sealed class BGV
    {
        internal static string S(string first, string second) => string.Concat(first, second);
    }

    internal sealed class USR
    {
        internal static string S(object first, object second) => string.Concat(first, second);
    }

    internal sealed class ORR
    {
        internal static string S(object first, object second, object third) => string.Concat(first, second, third);
    }

    internal sealed class WUV
    {
        internal static string S(string format, object arg) => string.Format(format, arg);
    }

    internal sealed class XUV
    {
        internal static string S(string format, object first, object second) => string.Format(format, first, second);
    }

    internal sealed class QMV
    {
        internal static string S(string separator, string[] values) => string.Join(separator, values);
    }

    internal sealed class WMV
    {
        internal static string S(object value) => value.ToString();
    }

    internal sealed class SRR
    {
        internal static string S(ref bool value) => value.ToString();
    }

    internal sealed class AFR
    {
        internal static string S(string value) => value.ToLowerInvariant();
    }

    internal sealed class KVR
    {
        internal static bool S(string value, string suffix) => value.EndsWith(suffix);
    }

    internal sealed class VHR
    {
        internal static int S(string value, char c) => value.IndexOf(c);
    }

    internal sealed class BZV
    {
        internal static int S(string value, string part) => value.IndexOf(part);
    }

    internal sealed class XVR
    {
        internal static string S(string value, int start, int length) => value.Substring(start, length);
    }

    internal sealed class EHR
    {
        internal static char S(string value, int index) => value[index];
    }

    internal sealed class TRR
    {
        internal static bool S(string first, string second, System.StringComparison comparison) => string.Equals(first, second, comparison);
    }

    internal sealed class KUV
    {
        internal static System.Exception S(System.Exception exception) => exception.InnerException;
    }

    internal sealed class EUV
    {
        internal static string S(System.Exception exception) => exception.Message;
    }

    internal sealed class OUV
    {
        internal static System.Exception S(string message) => new System.Exception(message);
    }

    internal sealed class JNV
    {
        internal static bool S(string path) => System.IO.File.Exists(path);
    }

    internal sealed class LVR
    {
        internal static string S(string path) => System.IO.File.ReadAllText(path);
    }

    internal sealed class NVR
    {
        internal static void S(string path, string contents) => System.IO.File.WriteAllText(path, contents);
    }

    internal sealed class UVR
    {
        internal static byte[] S(string path) => System.IO.File.ReadAllBytes(path);
    }

    internal sealed class YRR
    {
        internal static void S(string path, byte[] bytes) => System.IO.File.WriteAllBytes(path, bytes);
    }

    internal sealed class DVR
    {
        internal static void S(string path) => System.IO.File.Delete(path);
    }

    internal sealed class LNV
    {
        internal static string S(string first, string second) => System.IO.Path.Combine(first, second);
    }

    internal sealed class ZVR
    {
        internal static System.Collections.Generic.IEnumerable<string> S(string path, string pattern) => System.IO.Directory.EnumerateFiles(path, pattern);
    }

    internal sealed class MVR
    {
        internal static System.Collections.Generic.IEnumerator<string> S(System.Collections.Generic.IEnumerable<string> values) => values.GetEnumerator();
    }

    internal sealed class ABV
    {
        internal static bool S(System.Collections.IEnumerator enumerator) => enumerator.MoveNext();
    }

    internal sealed class GVR
    {
        internal static string S(System.Collections.Generic.IEnumerator<string> enumerator) => enumerator.Current;
    }

    internal sealed class GMV
    {
        internal static void S(System.IDisposable value) => value.Dispose();
    }

    internal sealed class NTV
    {
        internal static System.DateTime S() => System.DateTime.Now;
    }

    internal sealed class TVR
    {
        internal static System.Guid S() => System.Guid.NewGuid();
    }

    internal sealed class HMV
    {
        internal static double S(ref System.TimeSpan value) => value.TotalSeconds;
    }

    internal sealed class AMV
    {
        internal static string S() => AIV.S(integradorcoreterminal.Application.TerminalConfigService.GetComponents());
    }

    internal sealed class DIV
    {
        internal static string S() => System.Linq.Enumerable.FirstOrDefault(AIV.LiveInterfaces())?.GetPhysicalAddress().ToString() ?? string.Empty;
    }

    internal sealed class ERR
    {
        internal static System.Collections.Generic.List<NetworkAdapterInfo> S() => System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces(), n => new NetworkAdapterInfo { AdapterName = n.Name, IpdAddress = AIV.Ipv4Address(n), MacAddress = n.GetPhysicalAddress().ToString() }));
    }

    internal sealed class GTV
    {
        internal static string S() => System.Environment.MachineName;
    }

    internal sealed class YUV
    {
        internal static System.Threading.Tasks.Task S(System.Action action) => System.Threading.Tasks.Task.Run(action);
    }

    internal sealed class EMV
    {
        internal static System.Net.IPEndPoint S(System.Net.IPAddress address, int port) => new System.Net.IPEndPoint(address, port);
    }

    internal sealed class VRR
    {
        internal static bool S(string value, ref System.Net.IPAddress address) => System.Net.IPAddress.TryParse(value, out address);
    }

    internal sealed class XMV
    {
        internal static void S<T>(string packetType, T value, System.Net.IPEndPoint to) => GizminNetworks.Connections.UDPConnection.SendObject(packetType, value, to);
    }

    internal sealed class SMV
    {
        internal static GizminNetworks.Connections.TCPConnection S(GizminNetworks.Connections.ConnectionInfo info, bool establishIfRequired) => GizminNetworks.Connections.TCPConnection.GetConnection(info, establishIfRequired);
    }

    internal sealed class PMV
    {
        internal static GizminNetworks.Connections.ConnectionInfo S(GizminNetworks.Connections.Connection connection) => connection.ConnectionInfo;
    }

    internal sealed class JMV
    {
        internal static System.Net.EndPoint S(GizminNetworks.Connections.ConnectionInfo info) => info.RemoteEndPoint;
    }

    internal sealed class QZV
    {
        internal static System.Text.Encoding S() => System.Text.Encoding.UTF8;
    }

    internal sealed class CZV
    {
        internal static byte[] S(System.Text.Encoding encoding, string value) => encoding.GetBytes(value);
    }

    internal sealed class YZV
    {
        internal static string S(System.Text.Encoding encoding, byte[] bytes, int index, int count) => encoding.GetString(bytes, index, count);
    }

    internal sealed class MMV
    {
        internal static string S(byte[] bytes) => System.Convert.ToBase64String(bytes);
    }

    internal sealed class PZV
    {
        internal static byte[] S(string value) => System.Convert.FromBase64String(value);
    }

    internal sealed class HZV
    {
        internal static void S(System.Security.Cryptography.SymmetricAlgorithm algorithm, int size) => algorithm.BlockSize = size;
    }

    internal sealed class GZV
    {
        internal static void S(System.Security.Cryptography.SymmetricAlgorithm algorithm, byte[] key) => algorithm.Key = key;
    }

    internal sealed class MZV
    {
        internal static void S(System.Security.Cryptography.SymmetricAlgorithm algorithm, byte[] iv) => algorithm.IV = iv;
    }

    internal sealed class UZV
    {
        internal static System.Security.Cryptography.ICryptoTransform S(System.Security.Cryptography.SymmetricAlgorithm algorithm) => algorithm.CreateEncryptor();
    }

    internal sealed class TZV
    {
        internal static System.Security.Cryptography.ICryptoTransform S(System.Security.Cryptography.SymmetricAlgorithm algorithm) => algorithm.CreateDecryptor();
    }

    internal sealed class PHR
    {
        internal static System.Security.Cryptography.DESCryptoServiceProvider S() => new System.Security.Cryptography.DESCryptoServiceProvider();
    }

    internal sealed class WHR
    {
        internal static int S(System.Security.Cryptography.ICryptoTransform transform) => transform.InputBlockSize;
    }

    internal sealed class JHR
    {
        internal static int S(System.Security.Cryptography.ICryptoTransform transform) => transform.OutputBlockSize;
    }

    internal sealed class OHR
    {
        internal static int S(System.Security.Cryptography.ICryptoTransform transform, byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset) => transform.TransformBlock(input, inputOffset, inputCount, output, outputOffset);
    }

    internal sealed class YHR
    {
        internal static byte[] S(System.Security.Cryptography.ICryptoTransform transform, byte[] input, int inputOffset, int inputCount) => transform.TransformFinalBlock(input, inputOffset, inputCount);
    }

    internal sealed class WXR
    {
        internal static byte[] S(int length) => new byte[length];
    }

    internal sealed class SHR
    {
        internal static System.IO.MemoryStream S(int capacity) => new System.IO.MemoryStream(capacity);
    }

    internal sealed class SZV
    {
        internal static System.IO.MemoryStream S() => new System.IO.MemoryStream();
    }

    internal sealed class CGV
    {
        internal static object S() => new object();
    }

    internal sealed class IHR
    {
        internal static int S(System.IO.Stream stream) => stream.ReadByte();
    }

    internal sealed class OZV
    {
        internal static int S(System.IO.Stream stream, byte[] buffer, int offset, int count) => stream.Read(buffer, offset, count);
    }

    internal sealed class LMV
    {
        internal static void S(System.IO.Stream stream, byte[] buffer, int offset, int count) => stream.Write(buffer, offset, count);
    }

    internal sealed class KFR
    {
        internal static long S(System.IO.Stream stream) => stream.Length;
    }

    internal sealed class QHR
    {
        internal static long S(System.IO.Stream stream) => stream.Position;
    }

    internal sealed class HFR
    {
        internal static void S(System.IO.Stream stream, long position) => stream.Position = position;
    }

    internal sealed class AHR
    {
        internal static void S(System.IO.MemoryStream stream, int capacity) => stream.Capacity = capacity;
    }

    internal sealed class NMV
    {
        internal static byte[] S(System.IO.MemoryStream stream) => stream.ToArray();
    }

    internal sealed class XFR
    {
        internal static System.IO.Compression.DeflateStream S(System.IO.Stream stream, System.IO.Compression.CompressionMode mode) => new System.IO.Compression.DeflateStream(stream, mode);
    }

    internal sealed class CHR
    {
        internal static void S(object value) => System.Threading.Monitor.Enter(value);
    }

    internal sealed class KHR
    {
        internal static void S(object value) => System.Threading.Monitor.Exit(value);
    }

    internal sealed class XHR
    {
        internal static long S(string value, System.Globalization.NumberStyles styles) => long.Parse(value, styles);
    }

    internal sealed class HHR
    {
        internal static byte[] S(long value) => System.BitConverter.GetBytes(value);
    }

    internal sealed class FHR
    {
        internal static void S(System.Array array) => System.Array.Reverse(array);
    }

    internal sealed class TUV
    {
        internal static System.Reflection.Assembly S() => System.Reflection.Assembly.GetExecutingAssembly();
    }

    internal sealed class RHR
    {
        internal static string S(System.Reflection.Assembly assembly) => assembly.FullName;
    }

    internal sealed class SFR
    {
        internal static System.Reflection.AssemblyName S(System.Reflection.Assembly assembly) => assembly.GetName();
    }

    internal sealed class FFR
    {
        internal static System.IO.Stream S(System.Reflection.Assembly assembly, string name) => assembly.GetManifestResourceStream(name);
    }

    internal sealed class CFR
    {
        internal static System.Reflection.Assembly S(byte[] rawAssembly) => System.Reflection.Assembly.Load(rawAssembly);
    }

    internal sealed class QFR
    {
        internal static System.Reflection.Assembly S(byte[] rawAssembly, byte[] rawSymbolStore) => System.Reflection.Assembly.Load(rawAssembly, rawSymbolStore);
    }

    internal sealed class YFR
    {
        internal static System.Reflection.Assembly S(System.Reflection.AssemblyName name) => System.Reflection.Assembly.Load(name);
    }

    internal sealed class JFR
    {
        internal static System.Reflection.AssemblyName S(string name) => new System.Reflection.AssemblyName(name);
    }

    internal sealed class BRR
    {
        internal static string S(System.Reflection.AssemblyName name) => name.Name;
    }

    internal sealed class LRR
    {
        internal static System.Globalization.CultureInfo S(System.Reflection.AssemblyName name) => name.CultureInfo;
    }

    internal sealed class OFR
    {
        internal static System.Reflection.AssemblyNameFlags S(System.Reflection.AssemblyName name) => name.Flags;
    }

    internal sealed class NRR
    {
        internal static string S(System.Globalization.CultureInfo culture) => culture.Name;
    }

    internal sealed class RFR
    {
        internal static System.AppDomain S() => System.AppDomain.CurrentDomain;
    }

    internal sealed class VFR
    {
        internal static System.Reflection.Assembly[] S(System.AppDomain domain) => domain.GetAssemblies();
    }

    internal sealed class DFR
    {
        internal static void S(System.AppDomain domain, System.ResolveEventHandler handler) => domain.AssemblyResolve += handler;
    }

    internal sealed class IFR
    {
        internal static string S(System.ResolveEventArgs args) => args.Name;
    }

    internal sealed class ZRR
    {
        internal static System.Collections.Generic.Dictionary<string, bool> S() => new System.Collections.Generic.Dictionary<string, bool>();
    }

    internal sealed class MRR
    {
        internal static System.Collections.Generic.Dictionary<string, string> S() => new System.Collections.Generic.Dictionary<string, string>();
    }

    internal sealed class GRR
    {
        internal static void S(System.Collections.Generic.Dictionary<string, string> values, string key, string value) => values.Add(key, value);
    }

    internal sealed class EFR
    {
        internal static bool S(System.Collections.Generic.Dictionary<string, string> values, string key, ref string value) => values.TryGetValue(key, out value);
    }

    internal sealed class PFR
    {
        internal static bool S(System.Collections.Generic.Dictionary<string, bool> values, string key) => values.ContainsKey(key);
    }

    internal sealed class WFR
    {
        internal static void S(System.Collections.Generic.Dictionary<string, bool> values, string key, bool value) => values[key] = value;
    }
}
