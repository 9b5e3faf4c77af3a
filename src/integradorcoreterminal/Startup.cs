using System;
using System.Threading;
using integradorcoreterminal.Application;

namespace integradorcoreterminal
{
    /// <summary>
    /// The program's start: loads the bundled assemblies from the resources, registers with the
    /// server and listens for what it pushes to the terminal.
    /// </summary>
    internal static class Startup
    {
        public static void Main()
        {
            EmbeddedAssemblyResolver.Attach();
            Run();
        }

        // Kept apart from Main, so that the bundled assemblies are asked for only once the
        // resolver is attached.
        private static void Run()
        {
            string merchant = BootStrap.StartIntegrador();
            Console.WriteLine(merchant);
            if (merchant == "")
            {
                Console.WriteLine("No server answered.");
                return;
            }
            var config = TerminalConfigService.GetTerminalConfig();
            new Terminal().ListeningTerminal(config.InputFolder, config.DHCP, config.IpAddress);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
