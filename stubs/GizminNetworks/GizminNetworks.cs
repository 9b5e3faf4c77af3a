// Stand-in for the GizminNetworks LAN messaging library, which can't be had: only the members that
// the terminal and the server stand-in call, over real UDP and TCP sockets. A packet is its type
// and its payload (byte[] as is, string as UTF-8, anything else as JSON); it reaches the handlers
// registered for its type, or the SendReceiveObject call waiting for that type on its connection.
// This stand-in's network is this machine: a broadcast goes to 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GizminNetworks.Connections;

namespace GizminNetworks
{
    public enum ConnectionType { TCP = 1, UDP = 2 }

    public class PacketHeader
    {
        internal PacketHeader(string packetType) { PacketType = packetType; }

        public string PacketType { get; }
    }

    public delegate void PacketHandlerCallBackDelegate<T>(PacketHeader packetHeader, Connection connection, T incomingObject);

    public static class GizminNetwork
    {
        private static readonly Dictionary<string, List<Action<PacketHeader, Connection, byte[]>>> handlers = new Dictionary<string, List<Action<PacketHeader, Connection, byte[]>>>();

        public static void AppendGlobalIncomingPacketHandler<T>(string packetType, PacketHandlerCallBackDelegate<T> handler)
        {
            lock (handlers)
            {
                if (!handlers.TryGetValue(packetType, out var list))
                    handlers[packetType] = list = new List<Action<PacketHeader, Connection, byte[]>>();
                list.Add((header, connection, payload) => handler(header, connection, Payload.Read<T>(payload)));
            }
        }

        internal static void Dispatch(string packetType, Connection connection, byte[] payload)
        {
            List<Action<PacketHeader, Connection, byte[]>> list;
            lock (handlers)
                list = handlers.TryGetValue(packetType, out var found) ? found.ToList() : null;
            if (list == null)
                return;
            foreach (var handler in list)
            {
                try { handler(new PacketHeader(packetType), connection, payload); }
                catch (Exception ex) { System.Diagnostics.Trace.WriteLine(ex.ToString(), "GizminNetworks"); }
            }
        }
    }

    internal static class Payload
    {
        internal static byte[] Write<T>(T value)
        {
            if (value is byte[] bytes) return bytes;
            if (typeof(T) == typeof(string)) return Encoding.UTF8.GetBytes((string)(object)value ?? "");
            return Encoding.UTF8.GetBytes(ServiceStack.Text.JsonSerializer.SerializeToString(value));
        }

        internal static T Read<T>(byte[] payload)
        {
            if (typeof(T) == typeof(byte[])) return (T)(object)payload;
            string text = Encoding.UTF8.GetString(payload);
            if (typeof(T) == typeof(string)) return (T)(object)text;
            return ServiceStack.Text.JsonSerializer.DeserializeFromString<T>(text);
        }

        // A frame: the packet type (length-prefixed UTF-8), then the payload's length and bytes.
        internal static byte[] Frame(string packetType, byte[] payload)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(packetType);
            writer.Write(payload.Length);
            writer.Write(payload);
            return stream.ToArray();
        }

        internal static void Unframe(BinaryReader reader, out string packetType, out byte[] payload)
        {
            packetType = reader.ReadString();
            payload = reader.ReadBytes(reader.ReadInt32());
        }
    }
}

namespace GizminNetworks.Connections
{
    public class ConnectionInfo
    {
        public ConnectionInfo(string remoteIp, int port) : this(new IPEndPoint(IPAddress.Parse(remoteIp), port)) { }

        internal ConnectionInfo(IPEndPoint remoteEndPoint) { RemoteEndPoint = remoteEndPoint; }

        public IPEndPoint RemoteEndPoint { get; }
    }

    public abstract class ConnectionListenerBase
    {
    }

    public abstract class Connection
    {
        private readonly List<Tuple<string, ManualResetEventSlim, byte[][]>> waiting = new List<Tuple<string, ManualResetEventSlim, byte[][]>>();

        public ConnectionInfo ConnectionInfo { get; protected set; }

        protected abstract void Send(byte[] frame);

        public void SendObject<T>(string packetType, T objectToSend) => Send(Payload.Frame(packetType, Payload.Write(objectToSend)));

        /// <summary>Sends, then waits for a packet of expectedReturnType on this connection; throws when timeoutMs passes.</summary>
        public TReturn SendReceiveObject<TSend, TReturn>(string sendingPacketType, string expectedReturnType, int timeoutMs, TSend sendObject)
        {
            var wait = Tuple.Create(expectedReturnType, new ManualResetEventSlim(), new byte[1][]);
            lock (waiting) waiting.Add(wait);
            try
            {
                SendObject(sendingPacketType, sendObject);
                if (!wait.Item2.Wait(timeoutMs))
                    throw new TimeoutException("No " + expectedReturnType + " packet came back from " + ConnectionInfo.RemoteEndPoint + " within " + timeoutMs + " ms.");
                return Payload.Read<TReturn>(wait.Item3[0]);
            }
            finally
            {
                lock (waiting) waiting.Remove(wait);
            }
        }

        internal void Receive(string packetType, byte[] payload)
        {
            lock (waiting)
            {
                var wait = waiting.FirstOrDefault(w => w.Item1 == packetType && !w.Item2.IsSet);
                if (wait != null)
                {
                    wait.Item3[0] = payload;
                    wait.Item2.Set();
                    return;
                }
            }
            GizminNetwork.Dispatch(packetType, this, payload);
        }

        /// <summary>Listens on localEndPoint; when its port is taken and useRandomPortFailOver is set, on a free port.</summary>
        public static List<ConnectionListenerBase> StartListening<T>(ConnectionType connectionType, T localEndPoint, bool useRandomPortFailOver)
        {
            var endPoint = (IPEndPoint)(object)localEndPoint;
            try
            {
                return new List<ConnectionListenerBase> { Listen(connectionType, endPoint) };
            }
            catch (SocketException ex) when (ex.SocketErrorCode == SocketError.AddressAlreadyInUse && useRandomPortFailOver)
            {
                return new List<ConnectionListenerBase> { Listen(connectionType, new IPEndPoint(endPoint.Address, 0)) };
            }
        }

        private static ConnectionListenerBase Listen(ConnectionType connectionType, IPEndPoint endPoint) =>
            connectionType == ConnectionType.TCP ? (ConnectionListenerBase)new TCPConnectionListener(endPoint) : new UDPConnectionListener(endPoint);

        internal static void Background(ThreadStart loop) => new Thread(loop) { IsBackground = true }.Start();
    }

    public class TCPConnection : Connection
    {
        private static readonly Dictionary<string, TCPConnection> open = new Dictionary<string, TCPConnection>();
        private readonly TcpClient client;
        private readonly BinaryWriter writer;

        internal TCPConnection(TcpClient client)
        {
            this.client = client;
            ConnectionInfo = new ConnectionInfo((IPEndPoint)client.Client.RemoteEndPoint);
            writer = new BinaryWriter(client.GetStream());
            Background(ReadLoop);
        }

        /// <summary>The open connection to info's end point; when there is none and establishIfRequired is set, a new one.</summary>
        public static TCPConnection GetConnection(ConnectionInfo info, bool establishIfRequired)
        {
            string key = info.RemoteEndPoint.ToString();
            lock (open)
            {
                if (open.TryGetValue(key, out var connection) && connection.client.Connected)
                    return connection;
                if (!establishIfRequired)
                    return null;
                var client = new TcpClient();
                client.Connect(info.RemoteEndPoint);
                return open[key] = new TCPConnection(client);
            }
        }

        protected override void Send(byte[] frame)
        {
            lock (writer)
            {
                writer.Write(frame);
                writer.Flush();
            }
        }

        private void ReadLoop()
        {
            try
            {
                var reader = new BinaryReader(client.GetStream());
                while (true)
                {
                    Payload.Unframe(reader, out var packetType, out var payload);
                    Receive(packetType, payload);
                }
            }
            catch (Exception)
            {
                client.Close();
            }
        }
    }

    public class UDPConnection : Connection
    {
        private readonly UdpClient socket;

        internal UDPConnection(UdpClient socket, IPEndPoint remoteEndPoint)
        {
            this.socket = socket;
            ConnectionInfo = new ConnectionInfo(remoteEndPoint);
        }

        protected override void Send(byte[] frame) => socket.Send(frame, frame.Length, ConnectionInfo.RemoteEndPoint);

        /// <summary>Sends from this process's UDP listener, so that an answer comes back to it.</summary>
        public static void SendObject<T>(string packetType, T objectToSend, IPEndPoint to)
        {
            if (to.Address.Equals(IPAddress.Broadcast))
                to = new IPEndPoint(IPAddress.Loopback, to.Port);
            new UDPConnection(UDPConnectionListener.Sender(), to).SendObject(packetType, objectToSend);
        }
    }

    internal sealed class TCPConnectionListener : ConnectionListenerBase
    {
        internal TCPConnectionListener(IPEndPoint endPoint)
        {
            var listener = new TcpListener(endPoint);
            listener.Start();
            Connection.Background(() =>
            {
                while (true)
                    new TCPConnection(listener.AcceptTcpClient());
            });
        }
    }

    internal sealed class UDPConnectionListener : ConnectionListenerBase
    {
        private static readonly List<UdpClient> sockets = new List<UdpClient>();

        internal UDPConnectionListener(IPEndPoint endPoint)
        {
            var socket = new UdpClient(AddressFamily.InterNetwork);
            // Mono marks UDP sockets reusable, which would let two listeners share a port.
            socket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, false);
            socket.Client.Bind(endPoint);
            lock (sockets) sockets.Add(socket);
            Connection.Background(() =>
            {
                while (true)
                {
                    try
                    {
                        var from = new IPEndPoint(IPAddress.Any, 0);
                        var reader = new BinaryReader(new MemoryStream(socket.Receive(ref from)));
                        Payload.Unframe(reader, out var packetType, out var payload);
                        new UDPConnection(socket, from).Receive(packetType, payload);
                    }
                    catch (SocketException) { }
                    catch (EndOfStreamException) { }
                }
            });
        }

        internal static UdpClient Sender()
        {
            lock (sockets)
            {
                if (sockets.Count == 0)
                    new UDPConnectionListener(new IPEndPoint(IPAddress.Any, 0));
                return sockets[0];
            }
        }
    }
}

namespace GizminNetworks.Lib.Communication.Http
{
    public static class Request
    {
        /// <summary>The body of an HTTP GET of http://{server}/{resource}.</summary>
        public static string Get(string resource, string server)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
                return client.DownloadString("http://" + server + "/" + resource);
        }
    }
}
