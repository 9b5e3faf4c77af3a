/*
 * Checks that terminal settings survive a save and reload, that the file on disk does not hold
 * them as plain text, and that Cipher round-trips using its default key.
 */
using System.IO;
using integradorcoreterminal.Infrastructure;
using integradorcoreterminal.Application;
using integradorcoreterminal.Models;
using Xunit;

namespace integradorcoreterminal.Tests
{
    [Collection("ports")]
    public class TerminalConfigTests
    {
        [Fact]
        public void SavedConfigReadsBackAndIsNotPlainOnDisk()
        {
            TerminalConfigService.SaveTerminalConfig(new TerminalConfig { IpAddress = "127.0.0.1", DHCP = "/tmp/out" });

            Assert.Equal("127.0.0.1", TerminalConfigService.GetIpAddress());
            Assert.Equal("/tmp/out", TerminalConfigService.GetDHCP());
            // The file at Constants.TerminalConfigPath is read raw, so the IP missing from it
            // shows the saved form is encoded.
            Assert.DoesNotContain("127.0.0.1", File.ReadAllText(Constants.TerminalConfigPath));
        }

        [Fact]
        public void CipherWithoutAPasswordUsesTheKeyPass()
        {
            // KeyPass is static, so this value stays in place for later tests. Decrypt with "key"
            // returns "config" only if Encrypt without a password used KeyPass.
            Cipher.KeyPass = "key";
            Assert.Equal("config", Cipher.Decrypt(Cipher.Encrypt("config"), "key"));
        }
    }
}
