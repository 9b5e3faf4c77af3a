/*
 * Sends data from this machine to a server and listens for data addressed to this machine, using
 * the GizminNetworks UDP and TCP connection classes. Outgoing methods either send UDP packets to
 * Constants.ServerPort, with GetEndPoint choosing broadcast or a single address, or make a
 * blocking TCP request-reply call to the address held in TerminalConfigService. ListeningTerminal
 * registers three handlers, one for bytes, one for a string and one for an int, each of which
 * writes a file, and then starts listening on Constants.TerminalPort. Most methods catch every
 * exception and report it through Trace, a returned message or an error file instead of throwing.
 * Several do their work on thread-pool tasks that the caller cannot await.
 */
using integradorcoreterminal.Infrastructure;

using System;
using System.Collections.Generic;
using System.Net;

using ServiceStack.Text;

using Microsoft.Win32;
using System.Management;
using System.Linq;

using GizminNetworks;
using GizminNetworks.Connections;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace integradorcoreterminal.Application
{
    public class Terminal
    {
        public Terminal() { }

        #region Metodos conexion cliente - servidor

        /// <summary>
        /// Sends each file in inputFolder that matches a search pattern as its own UDP packet,
        /// deleting the file right after its send, and returns a message ending with the count. The
        /// counter's start value and step are read from DataResources. A null or empty serverIp
        /// makes GetEndPoint choose broadcast.
        /// </summary>
        public string SendFilesFromServer(string inputFolder, string serverIp = null)
        {
            try
            {
                int sendFiles = DataResources.ReadInt32(904);

                IPEndPoint BroadCast = GetEndPoint(serverIp);
                // The enumerator is disposed in the finally block, just as a foreach loop would
                // do, so the directory handle is released even when a read or send throws.
                IEnumerator<string> files = Directory.EnumerateFiles(inputFolder, StringResources.GetString(3415)).GetEnumerator();
                try
                {
                    while (files.MoveNext())
                    {
                        string currentFile = files.Current;
                        // Each file is read whole into memory and sent under a fixed packet type.
                        // That type has to match the type a receiver registered a handler for,
                        // such as the byte[] handler in ListeningTerminal.
                        byte[] fileContent = File.ReadAllBytes(currentFile);
                        Trace.WriteLine(string.Concat(StringResources.GetString(3426), fileContent), serverIp);
                        UDPConnection.SendObject(StringResources.GetString(3517), fileContent, BroadCast);
                        File.Delete(currentFile);
                        sendFiles += DataResources.ReadInt32(908);
                    }
                }
                finally
                {
                    if (files != null)
                    {
                        files.Dispose();
                    }
                }
                return string.Concat(StringResources.GetString(3564), sendFiles);
            }
            catch (Exception ex)
            {
                // An error result combines the exception message with the inner exception's
                // message (empty when there is none) using a shared format string. The other
                // methods in this file build their error text the same way.
                Exception innerException = ex.InnerException;
                string str;
                if (innerException == null)
                {
                    str = null;
                }
                else
                {
                    str = innerException.Message;
                }
                string str2 = str ?? string.Empty;
                return string.Format(StringResources.GetString(285), ex.Message, str2);
            }
        }

        /// <summary>
        /// Sends the XML text over TCP to the configured address and blocks until the library
        /// returns the reply string, which is returned as is. Any failure, including a missing
        /// configuration, comes back as the formatted error text.
        /// </summary>
        public string SendFilesFromServerDirectDLL(string xmlData)
        {
            try
            {
                // Each call re-reads and decrypts the configuration file. If that yields null, the
                // property access throws NullReferenceException, which the catch below turns into
                // error text.
                string networkIdentifier = TerminalConfigService.GetIpAddress();

                Trace.WriteLine(string.Concat(StringResources.GetString(3426), xmlData), networkIdentifier);

                string result = TCPConnection.GetConnection(new ConnectionInfo(networkIdentifier, Constants.ServerPort), DataResources.ReadInt32(912) != 0).SendReceiveObject<string, string>(StringResources.GetString(3517), StringResources.GetString(3609), DataResources.ReadInt32(916), xmlData);

                // The reply is logged on a task that is not awaited, so the caller gets the result
                // without waiting for the trace write.
                Task.Run(delegate
                {
                    Trace.WriteLine(string.Concat(StringResources.GetString(3721), result), networkIdentifier);
                });

                return result;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format(StringResources.GetString(3660), ex.Message));

                Exception innerException = ex.InnerException;
                string innerMessage = (innerException == null ? null : innerException.Message) ?? string.Empty;
                return string.Format(StringResources.GetString(285), ex.Message, innerMessage);
            }
        }

        /// <summary>
        /// Reads the file at the given path, sends its text over TCP and waits for the reply. It
        /// then deletes the input and writes the reply into the folder from GetDHCP. The input is
        /// deleted only after a reply arrives, so a failed call leaves it in place and returns
        /// error text.
        /// </summary>
        public string SendFilesFromServerDirect(string inputFolder)
        {
            try
            {
                Helpers.CanOpenExclusively(inputFolder);

                string xmlData = File.ReadAllText(inputFolder);

                #region Send value to DLL

                string networkIdentifier = TerminalConfigService.GetIpAddress();

                Trace.WriteLine(string.Concat(StringResources.GetString(3426), xmlData), networkIdentifier);

                string resultDLL = TCPConnection.GetConnection(new ConnectionInfo(networkIdentifier, Constants.ServerPort), DataResources.ReadInt32(920) != 0).SendReceiveObject<string, string>(StringResources.GetString(3517), StringResources.GetString(3609), DataResources.ReadInt32(924), xmlData);

                Trace.WriteLine(string.Concat(StringResources.GetString(3721), resultDLL), networkIdentifier);

                #endregion

                string outputFolder = TerminalConfigService.GetDHCP();

                File.Delete(inputFolder);

                // A new GUID for each reply keeps file names unique, so replies written in quick
                // succession never overwrite one another.
                File.WriteAllText(Path.Combine(outputFolder, string.Format(StringResources.GetString(3796), Guid.NewGuid())), resultDLL);

                return StringResources.GetString(3811);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format(StringResources.GetString(3660), ex.Message));

                Exception innerException = ex.InnerException;
                string innerMessage = (innerException == null ? null : innerException.Message) ?? string.Empty;
                return string.Format(StringResources.GetString(285), ex.Message, innerMessage);
            }
        }

        /// <summary>
        /// The JSON is built only for the trace line, while the list object itself goes to
        /// SendObject. The two return values come from DataResources, one for a send that returned
        /// and one for a send that threw. Because UDP gives no acknowledgement, the result only
        /// shows whether SendObject threw.
        /// </summary>
        internal bool SendComponents(List<Models.Component> components, string serverIp)
        {
            try
            {
                string serialized = Helpers.ToJson(components);

                Trace.WriteLine(string.Concat(StringResources.GetString(3858), serialized), serverIp);

                UDPConnection.SendObject(StringResources.GetString(3915), components, GetEndPoint(serverIp));

                return DataResources.ReadInt32(928) != 0;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format(StringResources.GetString(3952), ex.Message));

                return DataResources.ReadInt32(932) != 0;
            }
        }

        #endregion

        #region Methods wait terminal to server

        /// <summary>
        /// Sends the component list over TCP to the configured address and returns the bool reply.
        /// Any exception is traced and replaced by a value read from DataResources.
        /// </summary>
        internal static bool SendReceiveComponents(string serverIp, List<Models.Component> components)
        {
            try
            {
                string serialized = Helpers.ToJson(components);

                Trace.WriteLine(StringResources.GetString(3993), serialized);

                bool result = TCPConnection.GetConnection(new ConnectionInfo(TerminalConfigService.GetIpAddress(), Constants.ServerPort), DataResources.ReadInt32(940) != 0).SendReceiveObject<List<Models.Component>, bool>(StringResources.GetString(4040), StringResources.GetString(4085), DataResources.ReadInt32(944), components);

                serialized = Helpers.ToJson(components);

                Trace.WriteLine(StringResources.GetString(4134), result.ToString());

                return result;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format(StringResources.GetString(3952), ex.Message));

                return DataResources.ReadInt32(948) != 0;
            }
        }

        private static IPEndPoint GetEndPoint(string serverIp = null)
        {
            IPEndPoint result = new IPEndPoint(IPAddress.Broadcast, Constants.ServerPort);
            IPAddress serverAddress = null;
            if (string.IsNullOrEmpty(serverIp))
                return result;

            if (IPAddress.TryParse(serverIp, out serverAddress))
                result = new IPEndPoint(serverAddress, Constants.ServerPort);
            return result;
        }

        #endregion

        #region Metodos para establecer conectividad de terminal

        /// <summary>
        /// Because the method is async void, callers cannot await it or observe failures. Every
        /// exception is caught inside the task and only traced. It sends an empty-string packet of
        /// a fixed type to the endpoint chosen by GetEndPoint.
        /// </summary>
        public static async void GetJsonComponentsTerminal(string serverIp = null)
        {
            await Task.Run(delegate
            {
                try
                {
                    Trace.WriteLine(StringResources.GetString(4336), serverIp);

                    IPEndPoint ipEndpoint = GetEndPoint(serverIp);

                    UDPConnection.SendObject(StringResources.GetString(4409), string.Empty, ipEndpoint);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
            });
        }

        /// <summary>
        /// Returns immediately and does its work on a task. It removes a marker file in path,
        /// builds this machine's info and broadcasts it as JSON to Constants.ServerPort. The target
        /// is broadcast even when serverIp is given, because serverIp travels only inside the
        /// payload. A failure writes the message text to an error file in path.
        /// </summary>
        public static void ServerIsActive(string path, string serverIp = null, int? countTerminalsInServer = null)
        {
            Task.Run(delegate
            {
                try
                {
                    // File.Delete does nothing when the file is absent. The same file name is
                    // written by the int handler in ListeningTerminal.
                    File.Delete(Path.Combine(path, StringResources.GetString(4456)));

                    string ipAddress = Helpers.LocalIpv4Address();
                    // When the helper returns the string.Empty instance, the thrown exception
                    // skips the broadcast and goes to the catch, which writes the error file.
                    if (ReferenceEquals(ipAddress, string.Empty))
                        throw new Exception(StringResources.GetString(4491));

                    TerminalMachineInfo serverInfo = new TerminalMachineInfo();
                    serverInfo.IsServer = DataResources.ReadInt32(984) != 0;
                    serverInfo.ServerIp = serverIp;
                    serverInfo.Date = DateTime.Now;
                    serverInfo.MachineName = Environment.MachineName;
                    serverInfo.Adapters = Helpers.NetworkAdapters();
                    serverInfo.CountTerminalsInServer = countTerminalsInServer;

                    IPEndPoint ipEndpoint = new IPEndPoint(IPAddress.Broadcast, Constants.ServerPort);

                    Trace.WriteLine(StringResources.GetString(4544), ipEndpoint.ToString());

                    UDPConnection.SendObject(StringResources.GetString(4583), Helpers.ToJson(serverInfo), ipEndpoint);
                }
                catch (Exception ex2)
                {
                    Exception innerException = ex2.InnerException;
                    string innerMessage = (innerException == null ? null : innerException.Message) ?? string.Empty;
                    File.WriteAllText(Path.Combine(path, StringResources.GetString(4620)), string.Concat(ex2.Message, innerMessage));
                }
            });
        }

        #endregion

        #region Metodos para estar escuchando a la espera del componente a actualizar o instalar

        /// <summary>
        /// Handlers are registered before listening starts, so packets that arrive as soon as the
        /// port opens already have a handler. Each handler does its work on a task, and a failure
        /// is written to its own error file in the program folder.
        /// </summary>
        public void ListeningTerminal(string inputFolder, string outputFolder, string serverIp = null)
        {
            Trace.WriteLine(StringResources.GetString(4185));

            string mainFolder = Helpers.ProgramFolderPath(string.Empty);
            // Removes a file left over from an earlier run before the handlers can write new
            // results.
            if (File.Exists(Path.Combine(mainFolder, StringResources.GetString(4220))))
                File.Delete(Path.Combine(mainFolder, StringResources.GetString(4220)));

            #region Datos

            GizminNetwork.AppendGlobalIncomingPacketHandler<byte[]>(StringResources.GetString(4245), async delegate (PacketHeader header, Connection connection, byte[] incomingBytes)
            {
                await Task.Run(delegate
                {
                    try
                    {
                        // The GUID in this trace line is generated separately from the one in the
                        // file name below, so the two do not match.
                        Trace.WriteLine(string.Concat(StringResources.GetString(4665), string.Format(StringResources.GetString(4696), Guid.NewGuid()), incomingBytes), connection.ToString());

                        // Each byte payload is saved in outputFolder under a new GUID name, using
                        // the same name format as SendFilesFromServerDirect.
                        File.WriteAllBytes(Path.Combine(outputFolder, string.Format(StringResources.GetString(3796), Guid.NewGuid())), incomingBytes);
                    }
                    catch (Exception ex)
                    {
                        File.WriteAllText(Path.Combine(mainFolder, StringResources.GetString(4717)), ex.Message);
                    }
                });
            });

            GizminNetwork.AppendGlobalIncomingPacketHandler<string>(StringResources.GetString(4274), async delegate (PacketHeader header, Connection connection, string incomingString)
            {
                await Task.Run(delegate
                {
                    try
                    {
                        Trace.WriteLine(string.Concat(StringResources.GetString(4838), incomingString), connection.ToString());

                        // Every string packet overwrites the same file, so only the most recent
                        // string is kept.
                        File.WriteAllText(Path.Combine(mainFolder, StringResources.GetString(4909)), incomingString);
                    }
                    catch (Exception ex)
                    {
                        File.WriteAllText(Path.Combine(mainFolder, StringResources.GetString(4940)), ex.Message);
                    }
                });
            });

            GizminNetwork.AppendGlobalIncomingPacketHandler<int>(StringResources.GetString(4307), async delegate (PacketHeader header, Connection connection, int incomingValue)
            {
                await Task.Run(delegate
                {
                    try
                    {
                        // Writes the marker file that ServerIsActive deletes (same name, but under
                        // mainFolder) when its existence flag equals a value read from
                        // DataResources.
                        if ((File.Exists(Path.Combine(mainFolder, StringResources.GetString(4456))) ? 1 : 0) == DataResources.ReadInt32(1000))
                            File.WriteAllText(Path.Combine(mainFolder, StringResources.GetString(4456)), StringResources.GetString(4756));
                    }
                    catch (Exception ex)
                    {
                        File.WriteAllText(Path.Combine(mainFolder, StringResources.GetString(4791)), ex.Message);
                    }
                });
            });

            #endregion

            try
            {
                // Two listeners open on the same port on all interfaces, each with a connection
                // type read from DataResources. If the first throws, the second is not attempted,
                // and the failure is only traced.
                Connection.StartListening<IPEndPoint>((ConnectionType)DataResources.ReadInt32(952), new IPEndPoint(IPAddress.Any, Constants.TerminalPort), DataResources.ReadInt32(956) != 0);

                Connection.StartListening<IPEndPoint>((ConnectionType)DataResources.ReadInt32(960), new IPEndPoint(IPAddress.Any, Constants.TerminalPort), DataResources.ReadInt32(964) != 0);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format(StringResources.GetString(3952), ex.Message));
            }
        }
        #endregion
    }
}
