/*
 * Plays the server side for every test in the ports collection. One fixture instance registers
 * packet handlers, then listens for TCP and UDP on the server port at loopback and serves
 * Components over HTTP. Its static fields are shared with the tests: they flip Answering, set
 * Merchant, and take received XML and announcements from the blocking collections. Putting these
 * tests in one collection keeps them from running in parallel against the same ports and static
 * state.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Threading;
using integradorcoreterminal.Infrastructure;
using GizminNetworks;
using GizminNetworks.Connections;
using Xunit;

namespace integradorcoreterminal.Tests
{
    [CollectionDefinition("ports")]
    public class PortsCollection : ICollectionFixture<ServerFixture>
    {
    }

    /// <summary>
    /// The server's side, in the tests' own process: listens on the server's port at 127.0.0.1,
    /// answers the terminal's packets and keeps what it receives; serves the components over HTTP.
    /// </summary>
    public class ServerFixture
    {
        /// <summary>
        /// Method 10's component list. Parameters point to a parent through OrderId and Returns
        /// through Orders, and SampleXmlTests expects the generated XML to be nested to match.
        /// </summary>
        public const string Components = "[{\"Methods\":[{\"Id\":10,\"Returns\":[{\"Id\":1,\"Order\":2,\"MethodName\":\"Total\",\"SkeepError\":false},{\"Id\":2,\"Order\":1,\"MethodName\":\"Cabecalho\",\"SkeepError\":true},{\"Id\":3,\"Orders\":2,\"Order\":1,\"MethodName\":\"Numero\",\"SkeepError\":false}],\"Parameters\":[{\"Id\":5,\"OrderId\":4,\"Order\":1},{\"Id\":4,\"Order\":2},{\"Id\":6,\"Order\":1}]}]}]";
        /// <summary>
        /// Volatile because packet handlers read it while a test sets it from its own thread.
        /// </summary>
        public static volatile bool Answering = true;
        public static string Merchant;
        /// <summary>
        /// A test can block on Take until the handler below has added the XML it received.
        /// </summary>
        public static readonly BlockingCollection<string> Xml = new BlockingCollection<string>();
        public static readonly BlockingCollection<string> Announcements = new BlockingCollection<string>();

        public ServerFixture()
        {
            // When Answering is false this packet gets no reply, which is how StartupTests makes
            // the program find no server.
            On(StringResources.GetString(474), (c, s) => { if (Answering) c.SendObject("Act/v/d", "server"); });
            On("Con/i", (c, mac) => c.SendObject("Pin", Merchant));
            On("get_comp/v/a", (c, s) => c.SendObject("", Components));
            // Each received XML is kept for the tests and answered with its length through Answer.
            On(StringResources.GetString(3517), (c, xml) => { Xml.Add(xml); c.SendObject(StringResources.GetString(3609), Answer(xml)); });
            // The reply goes over UDP to the terminal port on loopback, not back over the
            // connection that asked.
            On(StringResources.GetString(4409), (c, s) => UDPConnection.SendObject(StringResources.GetString(4274), Components, new IPEndPoint(IPAddress.Loopback, Constants.TerminalPort)));
            On(StringResources.GetString(4583), (c, json) => Announcements.Add(json));
            // Handlers are registered before listening starts, so packets that arrive first are
            // not left without a handler.
            Connection.StartListening(ConnectionType.TCP, new IPEndPoint(IPAddress.Loopback, Constants.ServerPort), false);
            Connection.StartListening(ConnectionType.UDP, new IPEndPoint(IPAddress.Loopback, Constants.ServerPort), false);

            var http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:80/");
            http.Start();
            // Runs as a background thread so the endless GetContext loop doesn't keep the test
            // process alive. Every request gets Components, whatever its path.
            new Thread(() =>
            {
                while (true)
                {
                    var context = http.GetContext();
                    var body = System.Text.Encoding.UTF8.GetBytes(Components);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// For example, "&lt;a/&gt;" gives "&lt;resposta&gt;4&lt;/resposta&gt;".
        /// </summary>
        public static string Answer(string xml) => "<resposta>" + xml.Length + "</resposta>";

        /// <summary>
        /// Wraps the library's global handler registration so each answer sees only the connection
        /// and the string payload.
        /// </summary>
        private static void On(string packetType, Action<Connection, string> answer) =>
            GizminNetwork.AppendGlobalIncomingPacketHandler<string>(packetType, (header, connection, incoming) => answer(connection, incoming));
    }
}
