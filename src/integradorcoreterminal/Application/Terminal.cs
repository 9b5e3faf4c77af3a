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
                int sendFiles = UDV.S(904);

                IPEndPoint BroadCast = GetEndPoint(serverIp);
                IEnumerator<string> files = MVR.S(ZVR.S(inputFolder, DDV.S(3415)));
                try
                {
                    while (ABV.S(files))
                    {
                        string currentFile = GVR.S(files);
                        byte[] fileContent = UVR.S(currentFile);
                        YIV.S(USR.S(DDV.S(3426), fileContent), serverIp);
                        XMV.S(DDV.S(3517), fileContent, BroadCast);
                        DVR.S(currentFile);
                        sendFiles += UDV.S(908);
                    }
                }
                finally
                {
                    if (files != null)
                    {
                        GMV.S(files);
                    }
                }
                return USR.S(DDV.S(3564), sendFiles);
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
                return XUV.S(DDV.S(285), EUV.S(ex), str2);
            }
        }

        public string SendFilesFromServerDirectDLL(string xmlData)
        {
            try
            {
                string networkIdentifier = TerminalConfigService.GetIpAddress();

                YIV.S(BGV.S(DDV.S(3426), xmlData), networkIdentifier);

                string result = ((Connection)SMV.S(AIV.ul(networkIdentifier), UDV.S(912) != 0)).SendReceiveObject<string, string>(DDV.S(3517), DDV.S(3609), UDV.S(916), xmlData);

                YUV.S(delegate
                {
                    YIV.S(BGV.S(DDV.S(3721), result), networkIdentifier);
                });

                return result;
            }
            catch (Exception ex)
            {
                YIV.S(WUV.S(DDV.S(3660), EUV.S(ex)));

                Exception innerException = KUV.S(ex);
                string innerMessage = (innerException == null ? null : EUV.S(innerException)) ?? string.Empty;
                return XUV.S(DDV.S(285), EUV.S(ex), innerMessage);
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

                YIV.S(BGV.S(DDV.S(3426), nameFile), networkIdentifier);

                string resultDLL = ((Connection)SMV.S(AIV.ul(networkIdentifier), UDV.S(920) != 0)).SendReceiveObject<string, string>(DDV.S(3517), DDV.S(3609), UDV.S(924), nameFile);

                YIV.S(BGV.S(DDV.S(3721), resultDLL), networkIdentifier);

                #endregion

                string ip = TerminalConfigService.GetDHCP();

                DVR.S(inputFolder);

                NVR.S(LNV.S(ip, WUV.S(DDV.S(3796), TVR.S())), resultDLL);

                return DDV.S(3811);
            }
            catch (Exception ex)
            {
                YIV.S(WUV.S(DDV.S(3660), EUV.S(ex)));

                Exception innerException = KUV.S(ex);
                string innerMessage = (innerException == null ? null : EUV.S(innerException)) ?? string.Empty;
                return XUV.S(DDV.S(285), EUV.S(ex), innerMessage);
            }
        }

        internal bool SendComponents(List<EIV> components, string serverIp)
        {
            try
            {
                string serialized = AIV.S(components);

                YIV.S(BGV.S(DDV.S(3858), serialized), serverIp);

                XMV.S(DDV.S(3915), components, GetEndPoint(serverIp));

                return UDV.S(928) != 0;
            }
            catch (Exception ex)
            {
                YIV.S(WUV.S(DDV.S(3952), EUV.S(ex)));

                return UDV.S(932) != 0;
            }
        }

        #endregion

        #region Methods wait terminal to server

        internal static bool SendReceiveComponents(string serverIp, List<EIV> components)
        {
            try
            {
                string serialized = AIV.S(components);

                YIV.S(DDV.S(3993), serialized);

                bool result = ((Connection)SMV.S(AIV.ul(TerminalConfigService.GetIpAddress()), UDV.S(940) != 0)).SendReceiveObject<List<EIV>, bool>(DDV.S(4040), DDV.S(4085), UDV.S(944), components);

                serialized = AIV.S(components);

                YIV.S(DDV.S(4134), SRR.S(ref result));

                return result;
            }
            catch (Exception ex)
            {
                YIV.S(WUV.S(DDV.S(3952), EUV.S(ex)));

                return UDV.S(948) != 0;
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
                YIV.S(DDV.S(4336), serverIp);

                IPEndPoint ipEndpoint = GetEndPoint(serverIp);

                XMV.S(DDV.S(4409), string.Empty, ipEndpoint);
            });
        }

        public static void ServerIsActive(string path, string serverIp = null, int? countTerminalsInServer = null)
        {
            YUV.S(delegate
            {
                try
                {
                    DVR.S(LNV.S(path, DDV.S(4456)));

                    string ipAddress = AIV.un();
                    if (ReferenceEquals(ipAddress, VXR.S))
                        throw OUV.S(DDV.S(4491));

                    FIV serverInfo = new FIV();
                    ARR.S(serverInfo, UDV.S(984) != 0);
                    QRR.S(serverInfo, serverIp);
                    CRR.S(serverInfo, NTV.S());
                    KRR.S(serverInfo, AIV.S());
                    XRR.S(serverInfo, ERR.S());
                    HRR.S(serverInfo, countTerminalsInServer);

                    IPEndPoint ipEndpoint = EMV.S(IPAddress.Broadcast, CIV.cv);

                    YIV.S(DDV.S(4544), WMV.S(ipEndpoint));

                    XMV.S(DDV.S(4583), AIV.S(serverInfo), ipEndpoint);
                }
                catch (Exception ex2)
                {
                    Exception innerException = KUV.S(ex2);
                    string innerMessage = (innerException == null ? null : EUV.S(innerException)) ?? string.Empty;
                    NVR.S(LNV.S(path, DDV.S(4620)), BGV.S(EUV.S(ex2), innerMessage));
                }
            });
        }

        #endregion

        #region Metodos para estar escuchando a la espera del componente a actualizar o instalar

        public void ListeningTerminal(string inputFolder, string outputFolder, string serverIp = null)
        {
            YIV.S(DDV.S(4185));

            string mainFolder = AIV.uo(VXR.S);
            if (JNV.S(LNV.S(mainFolder, DDV.S(4220))))
                DVR.S(LNV.S(mainFolder, DDV.S(4220)));

            #region Datos

            GizminNetwork.AppendGlobalIncomingPacketHandler<byte[]>(DDV.S(4245), async delegate (PacketHeader header, Connection connection, byte[] incomingBytes)
            {
                await YUV.S(delegate
                {
                    try
                    {
                        YIV.S(ORR.S(DDV.S(4665), WUV.S(DDV.S(4696), TVR.S()), incomingBytes), WMV.S(connection));

                        YRR.S(LNV.S(outputFolder, WUV.S(DDV.S(3796), TVR.S())), incomingBytes);
                    }
                    catch (Exception ex)
                    {
                        NVR.S(LNV.S(mainFolder, DDV.S(4717)), EUV.S(ex));
                    }
                });
            });

            GizminNetwork.AppendGlobalIncomingPacketHandler<string>(DDV.S(4274), async delegate (PacketHeader header, Connection connection, string incomingString)
            {
                await YUV.S(delegate
                {
                    try
                    {
                        YIV.S(BGV.S(DDV.S(4838), incomingString), WMV.S(connection));

                        NVR.S(LNV.S(mainFolder, DDV.S(4909)), incomingString);
                    }
                    catch (Exception ex)
                    {
                        NVR.S(LNV.S(mainFolder, DDV.S(4940)), EUV.S(ex));
                    }
                });
            });

            GizminNetwork.AppendGlobalIncomingPacketHandler<int>(DDV.S(4307), async delegate (PacketHeader header, Connection connection, int incomingValue)
            {
                await YUV.S(delegate
                {
                    try
                    {
                        if ((JNV.S(LNV.S(mainFolder, DDV.S(4456))) ? 1 : 0) == UDV.S(1000))
                            NVR.S(LNV.S(mainFolder, DDV.S(4456)), DDV.S(4756));
                    }
                    catch (Exception ex)
                    {
                        NVR.S(LNV.S(mainFolder, DDV.S(4791)), EUV.S(ex));
                    }
                });
            });

            #endregion

            try
            {
                List<ConnectionListenerBase> result = Connection.StartListening<IPEndPoint>((ConnectionType)UDV.S(952), EMV.S(IPAddress.Any, CIV.cw), UDV.S(956) != 0);

                List<ConnectionListenerBase> result2 = Connection.StartListening<IPEndPoint>((ConnectionType)UDV.S(960), EMV.S(IPAddress.Any, CIV.cw), UDV.S(964) != 0);
            }
            catch (Exception ex)
            {
                YIV.S(WUV.S(DDV.S(3952), EUV.S(ex)));
            }
        }
        #endregion
    }
}
