using A;

using System;
using System.Collections.Generic;

using System.Net.NetworkInformation;
using System.Management;

using ServiceStack.Text;

using Microsoft.Win32;

using integradorcoreterminal.Models;

namespace integradorcoreterminal.Application
{
    internal static class TerminalConfigService
    {
        #region All
        internal static List<Component> GetComponents()
        {
            try
            {
                return ServiceStack.Text.JsonSerializer.DeserializeFromString<List<Component>>(WRR.S(TerminalConfigService.GetTerminalConfig()));
            }
            catch (Exception ex)
            {
                YIV.S(WMV.S(ex));
                return SER.S;
            }
        }
        #endregion

        #region Getters

        internal static string GetIpAddress()
        {
            return JRR.S(TerminalConfigService.GetTerminalConfig());
        }

        internal static string GetMacAddress()
        {
            return PRR.S(TerminalConfigService.GetTerminalConfig());
        }

        internal static string GetRKey()
        {
            return IRR.S(TerminalConfigService.GetTerminalConfig());
        }

        internal static string GetDHCP()
        {
            return DRR.S(TerminalConfigService.GetTerminalConfig());
        }

        internal static MerchantSystems GetMerchantSystem()
        {
            return URR.S(TerminalConfigService.GetTerminalConfig());
        }

        #endregion

        internal static TerminalConfig GetTerminalConfig()
        {
            try
            {
                if ((JNV.S(CIV.O) ? 1 : 0) == UDV.S(1052))
                    return BXR.S;

                string value = QIV.V(LVR.S(CIV.O), GTV.S());
                TerminalConfig terminalConfigSend = ServiceStack.Text.JsonSerializer.DeserializeFromString<TerminalConfig>(value);

                return terminalConfigSend;
            }
            catch (Exception ex)
            {
                YIV.S(WMV.S(ex));
                return BXR.S;
            }
        }

        internal static void SaveTerminalConfig(TerminalConfig terminalConfig)
        {
            try
            {
                string value = AIV.S(terminalConfig);
                string value2 = QIV.S(value, GTV.S());
                NVR.S(CIV.O, value2);
            }
            catch (Exception ex)
            {
                YIV.S(WMV.S(ex));
            }
        }
    }
}
