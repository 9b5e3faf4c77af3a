/*
 * Returns the server address used for the HTTP requests, choosing a branch by operating system
 * platform.
 */
using System;
using integradorcoreterminal.Application;

namespace integradorcoreterminal.Infrastructure
{
    internal sealed partial class ServerAddress
    {
        internal static string Resolve()
        {
            PlatformID platform = System.Environment.OSVersion.Platform;
            // Both branches read the same value from TerminalConfigService, so the result does not
            // depend on the platform.
            if (platform == PlatformID.Unix || platform == PlatformID.MacOSX)
                return GetUnixAddress();
            return GetDefaultAddress();
        }

        private static string GetUnixAddress()
        {
            return TerminalConfigService.GetIpAddress();
        }

        private static string GetDefaultAddress()
        {
            return TerminalConfigService.GetIpAddress();
        }
    }
}
