/*
 * xUnit tests that run BootStrap, TerminalConfigService and Terminal against a server fixture on
 * loopback ports. ServerFixture's static properties decide whether the server answers and which
 * merchant and components it returns, and its blocking queues collect the XML and announcements
 * that reach it. Each test sets the static state it depends on (fixture flags,
 * BootStrap.ServerAddress, the saved TerminalConfig) before acting, because that state persists
 * from test to test.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using integradorcoreterminal.Infrastructure;
using GizminNetworks.Connections;
using integradorcoreterminal.Application;
using integradorcoreterminal.Models;
using ServiceStack.Text;
using Xunit;

namespace integradorcoreterminal.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one at a time. That matters here because they share fixed
    /// ports and static state.
    /// </summary>
    [Collection("ports")]
    public class NetworkJobsTests
    {
        /// <summary>
        /// Every call makes a new folder under the temp path named by a fresh GUID, so tests never
        /// see each other's files; the folders are not deleted.
        /// </summary>
        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Sets the fixture to answer with merchant "7", whose MerchantJSON is settingsJson and
        /// whose components are the fixture's, and clears ServerAddress, so that StartIntegrador
        /// runs with no server address known and saves a fresh config.
        /// </summary>
        private static string Register(string settingsJson)
        {
            ServerFixture.Answering = true;
            ServerFixture.Merchant = JsonSerializer.SerializeToString(new MerchantSystems { MerchantId = "7", MerchantJSON = settingsJson, ComponentsInUse = ServerFixture.Components });
            BootStrap.ServerAddress = "";
            return BootStrap.StartIntegrador();
        }

        /// <summary>
        /// Polls up to 100 times, 50 ms apart, roughly 5 s, then checks once more, so a condition
        /// that turns true on the last wait still passes.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(50);
            return condition();
        }

        /// <summary>
        /// The first row carries terminal-specific folders, which win. The second has a blank
        /// inputFolderTerminal and no outputFolderTerminal, so the general inputFolder and
        /// outputFolder are used.
        /// </summary>
        [Theory]
        [InlineData("{\"inputFolder\":\"/in\",\"outputFolder\":\"/out\",\"inputFolderTerminal\":\"/tin\",\"outputFolderTerminal\":\"/tout\"}", "/tin", "/tout")]
        [InlineData("{\"inputFolder\":\"/in\",\"outputFolder\":\"/out\",\"inputFolderTerminal\":\" \"}", "/in", "/out")]
        public void StartIntegradorFindsTheServerAndSavesTheConfig(string settingsJson, string input, string output)
        {
            var merchant = JsonSerializer.DeserializeFromString<MerchantSystems>(Register(settingsJson));

            Assert.Equal("7", merchant.MerchantId);
            Assert.Equal("127.0.0.1", merchant.ipServidor);
            var config = TerminalConfigService.GetTerminalConfig();
            Assert.Equal("127.0.0.1", config.IpAddress);
            Assert.Equal(input, config.InputFolder);
            Assert.Equal(output, config.DHCP);
            // The components saved during registration are the fixture's list: one component with
            // one method whose Id is 10.
            Assert.Equal(10, TerminalConfigService.GetComponents().Single().Methods.Single().Id);
        }

        [Fact]
        public void StartIntegradorWithNoServerAnsweringReturnsEmpty()
        {
            // The finally block restores Answering, because the fixture is shared with the tests
            // that run after this one.
            ServerFixture.Answering = false;
            BootStrap.ServerAddress = "";
            try
            {
                Assert.Equal("", BootStrap.StartIntegrador());
            }
            finally
            {
                ServerFixture.Answering = true;
            }
        }

        [Fact]
        public void GetComponentsJsonReturnsTheServersAnswer()
        {
            BootStrap.ServerAddress = "127.0.0.1";
            Assert.Equal(ServerFixture.Components, BootStrap.GetComponentsJson());
        }

        [Fact]
        public void ComponentsRequestIsAnsweredWithTheLocalComponents()
        {
            // Registering first saves the local components that the ce/m request is expected to
            // return.
            Register("{}");
            var connection = TCPConnection.GetConnection(new ConnectionInfo("127.0.0.1", Constants.ServerPort), true);

            string reply = connection.SendReceiveObject<string, string>("ce/m", "ce/m/r", 5000, "");

            Assert.Equal(10, JsonSerializer.DeserializeFromString<Component[]>(reply).Single().Methods.Single().Id);
        }

        [Fact]
        public void SendFilesFromServerSendsAndDeletesTheXmlFilesOnly()
        {
            // Drains XML left in the queue by earlier tests, so the two takes below see only this
            // test's files.
            while (ServerFixture.Xml.TryTake(out _)) { }
            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "a.xml"), "<a/>");
            File.WriteAllText(Path.Combine(folder, "b.xml"), "<b/>");
            File.WriteAllText(Path.Combine(folder, "c.txt"), "c");

            string result = new Terminal().SendFilesFromServer(folder, "127.0.0.1");

            // The result is string 3564 followed by the count 2. The .txt file is neither sent nor
            // deleted.
            Assert.Equal(StringResources.GetString(3564) + "2", result);
            Assert.Equal(new[] { "c.txt" }, Directory.GetFiles(folder).Select(Path.GetFileName));
            Assert.True(ServerFixture.Xml.TryTake(out string first, 5000));
            Assert.True(ServerFixture.Xml.TryTake(out string second, 5000));
            // The files may arrive in either order, so both lists are compared sorted.
            Assert.Equal(new[] { "<a/>", "<b/>" }, new[] { first, second }.OrderBy(x => x));
        }

        [Fact]
        public void SendFilesFromServerDirectDllReturnsTheServersAnswerOrTheError()
        {
            TerminalConfigService.SaveTerminalConfig(new TerminalConfig { IpAddress = "127.0.0.1" });
            Assert.Equal(ServerFixture.Answer("<venda/>"), new Terminal().SendFilesFromServerDirectDLL("<venda/>"));

            TerminalConfigService.SaveTerminalConfig(new TerminalConfig { IpAddress = "127.0.0.2" });
            string error = new Terminal().SendFilesFromServerDirectDLL("<venda/>");
            string format = StringResources.GetString(285);
            Assert.StartsWith(format.Substring(0, format.IndexOf('{')), error);
        }

        [Fact]
        public void SendFilesFromServerDirectWritesTheAnswerIntoTheOutputFolder()
        {
            string output = NewFolder();
            string input = Path.Combine(NewFolder(), "venda.xml");
            File.WriteAllText(input, "<venda>1</venda>");
            TerminalConfigService.SaveTerminalConfig(new TerminalConfig { IpAddress = "127.0.0.1", DHCP = output });

            // On success the input file is deleted and the server's answer is written as a single
            // .xml file in the DHCP folder.
            Assert.Equal(StringResources.GetString(3811), new Terminal().SendFilesFromServerDirect(input));

            Assert.False(File.Exists(input));
            string written = Directory.GetFiles(output).Single();
            Assert.EndsWith(".xml", written);
            Assert.Equal(ServerFixture.Answer("<venda>1</venda>"), File.ReadAllText(written));
        }

        [Fact]
        public void ListeningTerminalWritesWhatTheServerPushes()
        {
            string output = NewFolder();
            string main = AppDomain.CurrentDomain.BaseDirectory;
            string components = Path.Combine(main, StringResources.GetString(4909));
            string flag = Path.Combine(main, StringResources.GetString(4456));
            // Deletes any flag file left by an earlier run, so the WaitFor below can only pass on
            // a flag written during this test.
            File.Delete(flag);
            new Terminal().ListeningTerminal(NewFolder(), output, "127.0.0.1");
            var terminal = new IPEndPoint(IPAddress.Loopback, Constants.TerminalPort);

            Terminal.GetJsonComponentsTerminal("::1");
            Terminal.GetJsonComponentsTerminal("127.0.0.1");
            // The payload is a byte[], and the test expects the terminal to write exactly these
            // bytes as the only file in the output folder.
            UDPConnection.SendObject(StringResources.GetString(4245), new byte[] { 60, 97, 47, 62 }, terminal);
            // This push carries the integer 1, and the test then expects the flag file beside the
            // program to hold string 4756.
            UDPConnection.SendObject(StringResources.GetString(4307), 1, terminal);

            Assert.True(WaitFor(() => File.Exists(components) && File.ReadAllText(components) == ServerFixture.Components));
            Assert.True(WaitFor(() => Directory.GetFiles(output).Length == 1));
            Assert.Equal("<a/>", File.ReadAllText(Directory.GetFiles(output).Single()));
            Assert.True(WaitFor(() => File.Exists(flag)));
            Assert.Equal(StringResources.GetString(4756), File.ReadAllText(flag));
        }

        [Fact]
        public void ServerIsActiveAnnouncesThisMachine()
        {
            while (ServerFixture.Announcements.TryTake(out _)) { }

            // Three is passed as the terminal count, and the announcement that reaches the fixture
            // must carry it back along with this machine's name, the server IP and at least one
            // adapter.
            Terminal.ServerIsActive(NewFolder(), "127.0.0.1", 3);

            Assert.True(ServerFixture.Announcements.TryTake(out string json, 5000));
            var info = JsonSerializer.DeserializeFromString<TerminalMachineInfo>(json);
            Assert.True(info.IsServer);
            Assert.Equal("127.0.0.1", info.ServerIp);
            Assert.Equal(Environment.MachineName, info.MachineName);
            Assert.Equal(3, info.CountTerminalsInServer);
            Assert.NotEmpty(info.Adapters);
        }
    }
}
