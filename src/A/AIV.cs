using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using GizminNetworks.Connections;

namespace A
{
    /// <summary>
    /// Helpers of the program's folder, this machine and JSON.
    /// </summary>
    internal static class AIV
    {
        internal static string uo(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);

        internal static ConnectionInfo ul(string ip) => new ConnectionInfo(ip, CIV.cv);

        internal static string un()
        {
            return LiveInterfaces().Select(Ipv4Address).FirstOrDefault(a => a != null) ?? string.Empty;
        }

        // An adapter's first IPv4 address, null when it has none: un() and ERR.S() read it.
        internal static string Ipv4Address(NetworkInterface adapter) =>
            adapter.GetIPProperties().UnicastAddresses.FirstOrDefault(u => u.Address.AddressFamily == AddressFamily.InterNetwork)?.Address.ToString();

        // This machine's adapters that are up, loopback left out: un() and DIV.S() read them.
        internal static System.Collections.Generic.IEnumerable<NetworkInterface> LiveInterfaces() =>
            NetworkInterface.GetAllNetworkInterfaces().Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);

        internal static string S() => Environment.MachineName;

        internal static string S(object value) => value == null ? null : ServiceStack.Text.JsonSerializer.SerializeToString(value, value.GetType());

        internal static bool F(string path)
        {
            try
            {
                using (File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
