using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace integradorcoreterminal.Infrastructure
{
    /// <summary>
    /// Helpers of the program's folder, this machine and JSON.
    /// </summary>
    internal static class Helpers
    {
        internal static string ProgramFolderPath(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);

        internal static string LocalIpv4Address()
        {
            return LiveInterfaces().Select(Ipv4Address).FirstOrDefault(a => a != null) ?? string.Empty;
        }

        // An adapter's first IPv4 address, null when it has none: LocalIpv4Address() and NetworkAdapters()
        // read it.
        internal static string Ipv4Address(NetworkInterface adapter) =>
            adapter.GetIPProperties().UnicastAddresses.FirstOrDefault(u => u.Address.AddressFamily == AddressFamily.InterNetwork)?.Address.ToString();

        // This machine's adapters that are up, loopback left out: LocalIpv4Address() and MacAddress()
        // read them.
        internal static IEnumerable<NetworkInterface> LiveInterfaces() =>
            NetworkInterface.GetAllNetworkInterfaces().Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);

        // This machine's MAC address: the first live adapter's, empty when there is none.
        internal static string MacAddress() => LiveInterfaces().FirstOrDefault()?.GetPhysicalAddress().ToString() ?? string.Empty;

        // Name, IPv4 address and MAC address of each of this machine's adapters.
        internal static List<NetworkAdapterInfo> NetworkAdapters() =>
            NetworkInterface.GetAllNetworkInterfaces().Select(n => new NetworkAdapterInfo { AdapterName = n.Name, IpdAddress = Ipv4Address(n), MacAddress = n.GetPhysicalAddress().ToString() }).ToList();

        internal static string ToJson(object value) => value == null ? null : ServiceStack.Text.JsonSerializer.SerializeToString(value, value.GetType());

        internal static bool CanOpenExclusively(string path)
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
