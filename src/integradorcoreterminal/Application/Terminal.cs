using A;

using System;
using System.Collections.Generic;
using System.Net;

using ServiceStack.Text;

using Microsoft.Win32;
using System.Management;
using System.Linq;

using GizminNetworks;
using GizminNetworks.Connections;

namespace integradorcoreterminal.Application
{
    public class Terminal
    {
        public Terminal() { }

        #region Metodos conexion cliente - servidor

        public string SendFilesFromServer(string inputFolder, string serverIp = null)
        {
            try
            {
                int sendFiles = DataResources.ReadInt32(904);

                IPEndPoint BroadCast = GetEndPoint(serverIp);
                IEnumerator<string> files = MVR.S(ZVR.S(inputFolder, StringResources.GetString(3415)));
                try
                {
                    while (ABV.S(files))
                    {
                        string currentFile = GVR.S(files);
                        byte[] fileContent = UVR.S(currentFile);
                        YIV.S(USR.S(StringResources.GetString(3426), fileContent), serverIp);
                        XMV.S(StringResources.GetString(3517), fileContent, BroadCast);
                        DVR.S(currentFile);
                        sendFiles += DataResources.ReadInt32(908);
                    }
                }
                finally
                {
                    if (files != null)
                    {
                        GMV.S(files);
                    }
                }
                return USR.S(StringResources.GetString(3564), sendFiles);
            }
            catch (Exception ex)
            {
                Exception innerException = KUV.S(ex);
                string str;
                if (innerException == null)
                {
                    str = null;
                }
                else
                {
                    str = EUV.S(innerException);
                }
                string str2 = str ?? string.Empty;
                return XUV.S(StringResources.GetString(285), EUV.S(ex), str2);
            }
        }

        public string SendFilesFromServerDirectDLL(string xmlData)
        {
            try
            {
                string networkIdentifier = TerminalConfigService.GetIpAddress();

                YIV.S(BGV.S(StringResources.GetString(3426), xmlData), networkIdentifier);

                string result = ((Connection)SMV.S(AIV.ul(networkIdentifier), DataResources.ReadInt32(912) != 0)).SendReceiveObject<string, string>(StringResources.GetString(3517), StringResources.GetString(3609), DataResources.ReadInt32(916), xmlData);

                YUV.S(delegate
                {
                    YIV.S(BGV.S(StringResources.GetString(3721), result), networkIdentifier);
                });

                return result;
            }
            catch (Exception ex)
            {
                YIV.S(WUV.S(StringResources.GetString(3660), EUV.S(ex)));

                Exception innerException = KUV.S(ex);
                string innerMessage = (innerException == null ? null : EUV.S(innerException)) ?? string.Empty;
                return XUV.S(StringResources.GetString(285), EUV.S(ex), innerMessage);
            }
        }

        public string SendFilesFromServerDirect(string inputFolder)
        {
            try
            {
                bool res = AIV.F(inputFolder);

                string nameFile = LVR.S(inputFolder);

                #region Send value to DLL

                string networkIdentifier = TerminalConfigService.GetIpAddress();

                YIV.S(BGV.S(StringResources.GetString(3426), nameFile), networkIdentifier);

                string resultDLL = ((Connection)SMV.S(AIV.ul(networkIdentifier), DataResources.ReadInt32(920) != 0)).SendReceiveObject<string, string>(StringResources.GetString(3517), StringResources.GetString(3609), DataResources.ReadInt32(924), nameFile);

                YIV.S(BGV.S(StringResources.GetString(3721), resultDLL), networkIdentifier);

                #endregion

                string ip = TerminalConfigService.GetDHCP();

                DVR.S(inputFolder);

                NVR.S(LNV.S(ip, WUV.S(StringResources.GetString(3796), TVR.S())), resultDLL);

                return StringResources.GetString(3811);
            }
            catch (Exception ex)
            {
                YIV.S(WUV.S(StringResources.GetString(3660), EUV.S(ex)));

                Exception innerException = KUV.S(ex);
                string innerMessage = (innerException == null ? null : EUV.S(innerException)) ?? string.Empty;
                return XUV.S(StringResources.GetString(285), EUV.S(ex), innerMessage);
            }
        }

        internal bool SendComponents(List<Models.Component> components, string serverIp)
        {
            try
            {
                string serialized = AIV.S(components);

                YIV.S(BGV.S(StringResources.GetString(3858), serialized), serverIp);

                XMV.S(StringResources.GetString(3915), components, GetEndPoint(serverIp));

                return DataResources.ReadInt32(928) != 0;
            }
            catch (Exception ex)
            {
                YIV.S(WUV.S(StringResources.GetString(3952), EUV.S(ex)));

                return DataResources.ReadInt32(932) != 0;
            }
        }

        #endregion

        #region Methods wait terminal to server

        internal static bool SendReceiveComponents(string serverIp, List<Models.Component> components)
        {
            try
            {
                string serialized = AIV.S(components);

                YIV.S(StringResources.GetString(3993), serialized);

                bool result = ((Connection)SMV.S(AIV.ul(TerminalConfigService.GetIpAddress()), DataResources.ReadInt32(940) != 0)).SendReceiveObject<List<Models.Component>, bool>(StringResources.GetString(4040), StringResources.GetString(4085), DataResources.ReadInt32(944), components);

                serialized = AIV.S(components);

                YIV.S(StringResources.GetString(4134), SRR.S(ref result));

                return result;
            }
            catch (Exception ex)
            {
                YIV.S(WUV.S(StringResources.GetString(3952), EUV.S(ex)));

                return DataResources.ReadInt32(948) != 0;
            }
        }

        private static IPEndPoint GetEndPoint(string serverIp = null)
        {
            IPEndPoint result = EMV.S(IPAddress.Broadcast, CIV.cv);
            IPAddress serverAddress = null;
            if (AZV.S(serverIp))
                return result;

            if (VRR.S(serverIp, ref serverAddress))
                result = EMV.S(serverAddress, CIV.cv);
            return result;
        }

        #endregion

        #region Metodos para establecer conectividad de terminal

        public static async void GetJsonComponentsTerminal(string serverIp = null)
        {
            await YUV.S(delegate
            {
                try
                {
                    YIV.S(StringResources.GetString(4336), serverIp);

                    IPEndPoint ipEndpoint = GetEndPoint(serverIp);

                    XMV.S(StringResources.GetString(4409), string.Empty, ipEndpoint);
                }
                catch (Exception ex)
                {
                    YIV.S(EUV.S(ex));
                }
            });
        }

        public static void ServerIsActive(string path, string serverIp = null, int? countTerminalsInServer = null)
        {
            YUV.S(delegate
            {
                try
                {
                    DVR.S(LNV.S(path, StringResources.GetString(4456)));

                    string ipAddress = AIV.un();
                    if (ReferenceEquals(ipAddress, VXR.S))
                        throw OUV.S(StringResources.GetString(4491));

                    TerminalMachineInfo serverInfo = new TerminalMachineInfo();
                    serverInfo.IsServer = DataResources.ReadInt32(984) != 0;
                    serverInfo.ServerIp = serverIp;
                    serverInfo.Date = NTV.S();
                    serverInfo.MachineName = AIV.S();
                    serverInfo.Adapters = ERR.S();
                    serverInfo.CountTerminalsInServer = countTerminalsInServer;

                    IPEndPoint ipEndpoint = EMV.S(IPAddress.Broadcast, CIV.cv);

                    YIV.S(StringResources.GetString(4544), WMV.S(ipEndpoint));

                    XMV.S(StringResources.GetString(4583), AIV.S(serverInfo), ipEndpoint);
                }
                catch (Exception ex2)
                {
                    Exception innerException = KUV.S(ex2);
                    string innerMessage = (innerException == null ? null : EUV.S(innerException)) ?? string.Empty;
                    NVR.S(LNV.S(path, StringResources.GetString(4620)), BGV.S(EUV.S(ex2), innerMessage));
                }
            });
        }

        #endregion

        #region Metodos para estar escuchando a la espera del componente a actualizar o instalar

        public void ListeningTerminal(string inputFolder, string outputFolder, string serverIp = null)
        {
            YIV.S(StringResources.GetString(4185));

            string mainFolder = AIV.uo(VXR.S);
            if (JNV.S(LNV.S(mainFolder, StringResources.GetString(4220))))
                DVR.S(LNV.S(mainFolder, StringResources.GetString(4220)));

            #region Datos

            GizminNetwork.AppendGlobalIncomingPacketHandler<byte[]>(StringResources.GetString(4245), async delegate (PacketHeader header, Connection connection, byte[] incomingBytes)
            {
                await YUV.S(delegate
                {
                    try
                    {
                        YIV.S(ORR.S(StringResources.GetString(4665), WUV.S(StringResources.GetString(4696), TVR.S()), incomingBytes), WMV.S(connection));

                        YRR.S(LNV.S(outputFolder, WUV.S(StringResources.GetString(3796), TVR.S())), incomingBytes);
                    }
                    catch (Exception ex)
                    {
                        NVR.S(LNV.S(mainFolder, StringResources.GetString(4717)), EUV.S(ex));
                    }
                });
            });

            GizminNetwork.AppendGlobalIncomingPacketHandler<string>(StringResources.GetString(4274), async delegate (PacketHeader header, Connection connection, string incomingString)
            {
                await YUV.S(delegate
                {
                    try
                    {
                        YIV.S(BGV.S(StringResources.GetString(4838), incomingString), WMV.S(connection));

                        NVR.S(LNV.S(mainFolder, StringResources.GetString(4909)), incomingString);
                    }
                    catch (Exception ex)
                    {
                        NVR.S(LNV.S(mainFolder, StringResources.GetString(4940)), EUV.S(ex));
                    }
                });
            });

            GizminNetwork.AppendGlobalIncomingPacketHandler<int>(StringResources.GetString(4307), async delegate (PacketHeader header, Connection connection, int incomingValue)
            {
                await YUV.S(delegate
                {
                    try
                    {
                        if ((JNV.S(LNV.S(mainFolder, StringResources.GetString(4456))) ? 1 : 0) == DataResources.ReadInt32(1000))
                            NVR.S(LNV.S(mainFolder, StringResources.GetString(4456)), StringResources.GetString(4756));
                    }
                    catch (Exception ex)
                    {
                        NVR.S(LNV.S(mainFolder, StringResources.GetString(4791)), EUV.S(ex));
                    }
                });
            });

            #endregion

            try
            {
                List<ConnectionListenerBase> result = Connection.StartListening<IPEndPoint>((ConnectionType)DataResources.ReadInt32(952), EMV.S(IPAddress.Any, CIV.cw), DataResources.ReadInt32(956) != 0);

                List<ConnectionListenerBase> result2 = Connection.StartListening<IPEndPoint>((ConnectionType)DataResources.ReadInt32(960), EMV.S(IPAddress.Any, CIV.cw), DataResources.ReadInt32(964) != 0);
            }
            catch (Exception ex)
            {
                YIV.S(WUV.S(StringResources.GetString(3952), EUV.S(ex)));
            }
        }
        #endregion
    }
}
