/*
 * Reads and writes the terminal configuration, which is stored as encrypted JSON at
 * Constants.TerminalConfigPath using the machine name with Cipher. Every getter re-reads and
 * decrypts the file through GetTerminalConfig, so changes saved by SaveTerminalConfig show up on
 * the next call. A file that cannot be read, decrypted or parsed makes GetTerminalConfig return
 * null, and the getters then throw NullReferenceException to their callers. GetTerminalConfig,
 * GetComponents and SaveTerminalConfig trace their errors instead of throwing.
 */
using integradorcoreterminal.Infrastructure;

using System;
using System.Collections.Generic;

using System.Net.NetworkInformation;
using System.Management;

using ServiceStack.Text;

using Microsoft.Win32;

using integradorcoreterminal.Models;
using System.Diagnostics;
using System.IO;

namespace integradorcoreterminal.Application
{
    internal static class TerminalConfigService
    {
        #region All
        internal static List<Component> GetComponents()
        {
            try
            {
                // Components is itself a JSON string inside the configuration, so it is
                // deserialized a second time. A null configuration or bad JSON ends in the catch
                // and returns null.
                return ServiceStack.Text.JsonSerializer.DeserializeFromString<List<Component>>(TerminalConfigService.GetTerminalConfig().Components);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                return null;
            }
        }
        #endregion

        #region Getters

        internal static string GetIpAddress()
        {
            return TerminalConfigService.GetTerminalConfig().IpAddress;
        }

        internal static string GetMacAddress()
        {
            return TerminalConfigService.GetTerminalConfig().MacAddress;
        }

        internal static string GetRKey()
        {
            return TerminalConfigService.GetTerminalConfig().RKey;
        }

        internal static string GetDHCP()
        {
            return TerminalConfigService.GetTerminalConfig().DHCP;
        }

        internal static MerchantSystems GetMerchantSystem()
        {
            return TerminalConfigService.GetTerminalConfig().MerchantSystem;
        }

        #endregion

        internal static TerminalConfig GetTerminalConfig()
        {
            try
            {
                // Returns null without reading when the file's existence flag equals a value read
                // from DataResources.
                if ((File.Exists(Constants.TerminalConfigPath) ? 1 : 0) == DataResources.ReadInt32(1052))
                    return null;

                // SaveTerminalConfig passes the same machine-name argument to Cipher.Encrypt, so a
                // file written by it is read back here with the matching argument.
                string value = Cipher.Decrypt(File.ReadAllText(Constants.TerminalConfigPath), Environment.MachineName);
                TerminalConfig terminalConfigSend = ServiceStack.Text.JsonSerializer.DeserializeFromString<TerminalConfig>(value);

                return terminalConfigSend;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                return null;
            }
        }

        internal static void SaveTerminalConfig(TerminalConfig terminalConfig)
        {
            try
            {
                string json = Helpers.ToJson(terminalConfig);
                string encrypted = Cipher.Encrypt(json, Environment.MachineName);
                // Replaces the whole file. A failure is only traced, so the caller cannot tell
                // that the save did not happen.
                File.WriteAllText(Constants.TerminalConfigPath, encrypted);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }
    }
}
