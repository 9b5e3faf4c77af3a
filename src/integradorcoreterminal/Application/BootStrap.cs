using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Threading.Tasks;
using GizminNetworks;
using GizminNetworks.Connections;
using A;
using integradorcoreterminal.Models;

namespace integradorcoreterminal.Application
{
    public class BootStrap
    {
        internal static string ServerAddress = "";

        public static string StartIntegrador()
        {
            try
            {
                List<ConnectionListenerBase> listeners = Connection.StartListening<IPEndPoint>((ConnectionType)UDV.S(176), new IPEndPoint(IPAddress.Any, CIV.cv), UDV.S(180) != 0);
                List<ConnectionListenerBase> otherListeners = Connection.StartListening<IPEndPoint>((ConnectionType)UDV.S(184), new IPEndPoint(IPAddress.Any, CIV.cv), UDV.S(188) != 0);
            }
            catch (Exception Exception)
            {
                
            }
            //Conectar por lan hasta tener uno disponible
            try
            {
                Task.Run(delegate {
                    GizminNetwork
                        .AppendGlobalIncomingPacketHandler<string>("Act/v/d", delegate (PacketHeader header, Connection connection, string payload) {
                        YIV.S("Venta Response: {0}", payload);
                        string remoteAddress = WMV.S(JMV.S(PMV.S(connection)));
                        char[] separators = new char[UDV.S(240)];
                        separators[UDV.S(244)] = (char)UDV.S(248);
                        ServerAddress = remoteAddress.Split(separators)[UDV.S(252)];
                    });

                    GizminNetwork.AppendGlobalIncomingPacketHandler<string>("ce/m", delegate (PacketHeader header, Connection connection, string payload) {
                        string reply = IMV.S(DMV.S(), payload);
                        connection.SendObject<string>("ce/m/r", reply);
                    });
                });

                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                YIV.S(DDV.S(336), DDV.S(423));
                XMV.S(DDV.S(474), DDV.S(517), new IPEndPoint(IPAddress.Broadcast, CIV.cv));
                TimeSpan elapsed = stopwatch.Elapsed;
                while (AGV.S(ServerAddress) == "" ? (HMV.S(ref elapsed) > UDV.S(200)) == (UDV.S(204) != 0) : UDV.S(208) != 0)
                {
                    elapsed = stopwatch.Elapsed;
                }
                stopwatch.Stop();
                Console.WriteLine(stopwatch.Elapsed);
                if (AGV.S(ServerAddress) != "")
                {
                    YIV.S("tcp://{0}", AGV.S(ServerAddress));
                    string response = SMV.S(AIV.ul(AGV.S(ServerAddress)), UDV.S(216) != 0).SendReceiveObject<string, string>("Con/i", "Pin", UDV.S(220), DIV.S());
                    YIV.S(BGV.S("AST::SERVER :: ", response), AGV.S(ServerAddress));

                    TerminalConfig config = LGV.S();
                    MerchantSystems merchantSystems = ServiceStack.Text.JsonSerializer.DeserializeFromString<MerchantSystems>(response);

                    XIV deviceDetails = ServiceStack.Text.JsonSerializer.DeserializeFromString<XIV>(TGV.S(merchantSystems));
                    ZGV.S(config, NGV.S(merchantSystems));
                    MGV.S(config, DIV.S());
                    GGV.S(config, ServerAddress);
                    UGV.S(config, merchantSystems);
                    PGV.S(config, !JGV.S(IGV.S(deviceDetails)) ? IGV.S(deviceDetails) : DGV.S(deviceDetails));
                    YGV.S(config, !JGV.S(OGV.S(deviceDetails)) ? OGV.S(deviceDetails) : WGV.S(deviceDetails));
                    RDV.S(config);
                    QGV.S(merchantSystems, AGV.S(ServerAddress));
                    return AIV.S(merchantSystems);
                }
                else { return ""; }
            }
            catch (Exception ioe)
            {
                YIV.S(AIV.S(ioe));
            }
            return "";
        }

        public static string GetComponentsJson()
        {
            string UdpOnlineTerminals = SMV.S(AIV.ul(AGV.S(ServerAddress)), UDV.S(224) != 0).SendReceiveObject<string, string>("get_comp/v/a", "", UDV.S(228), "");
            return UdpOnlineTerminals;
        }

        public string GetComponentsLocal(string path)
        {
            string jsonData = "";
            String[] args = new String[UDV.S(232)];
            args[UDV.S(236)] = AMV.S();
            return QMV.S(jsonData, args);
        }
    }
}
