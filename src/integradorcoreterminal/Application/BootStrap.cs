/*
 * Finds the server and configures this terminal. StartIntegrador opens two listeners on
 * Constants.ServerPort, registers two global packet handlers, broadcasts a UDP packet, then spins
 * until the "Act/v/d" handler, running on a network thread, writes the sender's address into the
 * shared static ServerAddress. With an address it sends the MAC address over TCP, deserializes the
 * reply into MerchantSystems and IntegradorSettings, saves a TerminalConfig and returns the reply
 * as JSON; otherwise it returns an empty string. GetComponentsJson reads ServerAddress, so it
 * depends on StartIntegrador having set it first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Threading.Tasks;
using GizminNetworks;
using GizminNetworks.Connections;
using integradorcoreterminal.Infrastructure;
using integradorcoreterminal.Models;

namespace integradorcoreterminal.Application
{
    public class BootStrap
    {
        /// <summary>
        /// Shared state: the packet handler writes it, and the wait loop, StartIntegrador and
        /// GetComponentsJson read it. Empty means no server has answered yet.
        /// </summary>
        internal static string ServerAddress = "";

        /// <summary>
        /// Returns the server's MerchantSystems as JSON with ipServidor filled in, or an empty
        /// string when no address was found or any step after listening threw.
        /// </summary>
        public static string StartIntegrador()
        {
            try
            {
                // The connection types and the flags passed as the third argument come from
                // DataResources. Both listeners bind every local address on the same port.
                Connection.StartListening<IPEndPoint>((ConnectionType)DataResources.ReadInt32(176), new IPEndPoint(IPAddress.Any, Constants.ServerPort), DataResources.ReadInt32(180) != 0);
                Connection.StartListening<IPEndPoint>((ConnectionType)DataResources.ReadInt32(184), new IPEndPoint(IPAddress.Any, Constants.ServerPort), DataResources.ReadInt32(188) != 0);
            }
            catch (Exception ex)
            {
                // A listener failure is only logged, so discovery still goes ahead without it.
                Trace.WriteLine(Helpers.ToJson(ex));
            }
            //Conectar por lan hasta tener uno disponible
            try
            {
                // Waiting on the task makes sure both handlers are registered before the broadcast
                // below, so an early reply is not missed.
                Task.Run(delegate {
                    GizminNetwork
                        .AppendGlobalIncomingPacketHandler<string>("Act/v/d", delegate (PacketHeader header, Connection connection, string payload) {
                        Trace.WriteLine("Venta Response: {0}", payload);
                        // The address comes from the connection, not the payload. The remote
                        // endpoint text is split on a separator character built from
                        // DataResources, and one piece, chosen by another stored index, becomes
                        // ServerAddress.
                        string remoteAddress = connection.ConnectionInfo.RemoteEndPoint.ToString();
                        char[] separators = new char[DataResources.ReadInt32(240)];
                        separators[DataResources.ReadInt32(244)] = (char)DataResources.ReadInt32(248);
                        ServerAddress = remoteAddress.Split(separators)[DataResources.ReadInt32(252)];
                    });

                    // Answers a component query on the same connection under "ce/m/r". The payload
                    // is passed along, but GetComponentsLocal does not use it.
                    GizminNetwork.AppendGlobalIncomingPacketHandler<string>("ce/m", delegate (PacketHeader header, Connection connection, string payload) {
                        string reply = new BootStrap().GetComponentsLocal(payload);
                        connection.SendObject<string>("ce/m/r", reply);
                    });
                }).Wait();

                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                Trace.WriteLine(StringResources.GetString(336), StringResources.GetString(423));
                UDPConnection.SendObject(StringResources.GetString(474), StringResources.GetString(517), new IPEndPoint(IPAddress.Broadcast, Constants.ServerPort));
                TimeSpan elapsed = stopwatch.Elapsed;
                // The body only refreshes elapsed, so this spins without sleeping. While
                // ServerAddress is empty, the condition compares whether elapsed seconds passed a
                // stored limit against a stored flag; once an address appears, the condition is
                // another stored flag.
                while (ServerAddress.Trim() == "" ? (elapsed.TotalSeconds > DataResources.ReadInt32(200)) == (DataResources.ReadInt32(204) != 0) : DataResources.ReadInt32(208) != 0)
                {
                    elapsed = stopwatch.Elapsed;
                }
                stopwatch.Stop();
                Console.WriteLine(stopwatch.Elapsed);
                if (ServerAddress.Trim() != "")
                {
                    Trace.WriteLine("tcp://{0}", ServerAddress.Trim());
                    // Sends "Pin" and the MAC address under "Con/i" and waits for a string reply;
                    // the timeout and connection flag come from DataResources.
                    string response = TCPConnection.GetConnection(new ConnectionInfo(ServerAddress.Trim(), Constants.ServerPort), DataResources.ReadInt32(216) != 0).SendReceiveObject<string, string>("Con/i", "Pin", DataResources.ReadInt32(220), Helpers.MacAddress());
                    Trace.WriteLine(string.Concat("AST::SERVER :: ", response), ServerAddress.Trim());

                    TerminalConfig config = new TerminalConfig();
                    MerchantSystems merchantSystems = ServiceStack.Text.JsonSerializer.DeserializeFromString<MerchantSystems>(response);

                    // MerchantJSON is a second JSON document nested inside the reply, and it
                    // carries the folder settings.
                    IntegradorSettings deviceDetails = ServiceStack.Text.JsonSerializer.DeserializeFromString<IntegradorSettings>(merchantSystems.MerchantJSON);
                    config.Components = merchantSystems.ComponentsInUse;
                    config.MacAddress = Helpers.MacAddress();
                    config.IpAddress = ServerAddress;
                    config.MerchantSystem = merchantSystems;
                    // Terminal-specific folders win when present and not blank; otherwise the
                    // general inputFolder and outputFolder are used, the latter stored in the DHCP
                    // property.
                    config.InputFolder = !string.IsNullOrWhiteSpace(deviceDetails.inputFolderTerminal) ? deviceDetails.inputFolderTerminal : deviceDetails.inputFolder;
                    config.DHCP = !string.IsNullOrWhiteSpace(deviceDetails.outputFolderTerminal) ? deviceDetails.outputFolderTerminal : deviceDetails.outputFolder;
                    TerminalConfigService.SaveTerminalConfig(config);
                    merchantSystems.ipServidor = ServerAddress.Trim();
                    return Helpers.ToJson(merchantSystems);
                }
                else { return ""; }
            }
            catch (Exception ioe)
            {
                // Any failure from here on, including a malformed reply, is logged and ends in the
                // empty-string return below.
                Trace.WriteLine(Helpers.ToJson(ioe));
            }
            return "";
        }

        public static string GetComponentsJson()
        {
            // Asks the discovered server for components under "get_comp/v/a" with an empty payload
            // and returns its raw string reply.
            return TCPConnection.GetConnection(new ConnectionInfo(ServerAddress.Trim(), Constants.ServerPort), DataResources.ReadInt32(224) != 0).SendReceiveObject<string, string>("get_comp/v/a", "", DataResources.ReadInt32(228), "");
        }

        /// <summary>
        /// Ignores path. It fills a string array, whose size and slot come from DataResources, with
        /// the locally stored components as JSON and joins it with an empty separator. Unset slots
        /// are null and add nothing, so the result is just that JSON.
        /// </summary>
        public string GetComponentsLocal(string path)
        {
            string jsonData = "";
            String[] args = new String[DataResources.ReadInt32(232)];
            args[DataResources.ReadInt32(236)] = Helpers.ToJson(TerminalConfigService.GetComponents());
            return string.Join(jsonData, args);
        }
    }
}
