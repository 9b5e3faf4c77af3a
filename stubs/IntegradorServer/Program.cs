// Stand-in for the terminal's server, which can't be had: a plain program that answers what the
// terminal asks, from a merchant record file and a components list file, and prints what it
// receives. Packet types that the terminal hides are taken from its own string table by offset.
using System;
using System.IO;
using System.Net;
using System.Xml.Linq;
using integradorcoreterminal.Infrastructure;
using GizminNetworks;
using GizminNetworks.Connections;

namespace IntegradorServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("usage: IntegradorServer.exe MERCHANT_RECORD_FILE COMPONENTS_FILE");
                Environment.Exit(2);
            }
            string merchant = File.ReadAllText(args[0]);
            string components = File.ReadAllText(args[1]);

            On<string>(StringResources.GetString(474), (connection, search) => connection.SendObject("Act/v/d", Environment.MachineName));
            On<string>("Con/i", (connection, mac) => connection.SendObject("Pin", merchant));
            On<string>("get_comp/v/a", (connection, _) => connection.SendObject("", components));
            On<string>(StringResources.GetString(3517), (connection, xml) => connection.SendObject(StringResources.GetString(3609), Answer(xml)));
            On<string>(StringResources.GetString(4409), (connection, _) =>
                UDPConnection.SendObject(StringResources.GetString(4274), components, new IPEndPoint(connection.ConnectionInfo.RemoteEndPoint.Address, Constants.TerminalPort)));
            On<string>(StringResources.GetString(4583), (connection, announcement) => { });

            Connection.StartListening(ConnectionType.TCP, new IPEndPoint(IPAddress.Any, Constants.ServerPort), false);
            Connection.StartListening(ConnectionType.UDP, new IPEndPoint(IPAddress.Any, Constants.ServerPort), false);
            var http = new HttpListener();
            http.Prefixes.Add("http://*:80/");
            http.Start();
            Console.WriteLine("listening on port " + Constants.ServerPort + " (TCP, UDP) and 80 (HTTP)");
            while (true)
            {
                var context = http.GetContext();
                Console.WriteLine("HTTP GET " + context.Request.Url);
                var body = System.Text.Encoding.UTF8.GetBytes(components);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static void On<T>(string packetType, Action<Connection, T> answer)
        {
            GizminNetwork.AppendGlobalIncomingPacketHandler<T>(packetType, (header, connection, incoming) =>
            {
                Console.WriteLine(packetType + " from " + connection.ConnectionInfo.RemoteEndPoint + ": " + incoming);
                answer(connection, incoming);
            });
        }

        // The answer to an XML document: its root element's name, or why it could not be read.
        private static string Answer(string xml)
        {
            try
            {
                return new XElement("Resposta", new XAttribute("documento", XDocument.Parse(xml).Root.Name.LocalName), "OK").ToString();
            }
            catch (Exception ex)
            {
                return new XElement("Resposta", new XAttribute("erro", ex.Message)).ToString();
            }
        }
    }
}
