/*
 * Runs the built program as a separate process from a folder without two of its DLLs, and checks
 * the embedded assembly resolver directly.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using integradorcoreterminal.Application;
using Xunit;

namespace integradorcoreterminal.Tests
{
    [Collection("ports")]
    public class StartupTests
    {
        [Fact]
        public void StartsWithoutTheBundledDllsAndEndsWhenNoServerAnswers()
        {
            string bin = Path.GetDirectoryName(typeof(BootStrap).Assembly.Location);
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // Copies every dll and exe except GizminNetworks.dll and ServiceStack.Text.dll, so the
            // started program must obtain those two from somewhere other than its own folder.
            foreach (string file in Directory.GetFiles(bin).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe")))
                if (Path.GetFileName(file) != "GizminNetworks.dll" && Path.GetFileName(file) != "ServiceStack.Text.dll")
                    File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            // Stops the fixture's reply so the program reports that no server answered. The
            // finally block turns replies back on for the other tests in the collection.
            ServerFixture.Answering = false;
            try
            {
                var start = new ProcessStartInfo("mono", Path.Combine(folder, "integradorcoreterminal.exe")) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                using (var process = Process.Start(start))
                {
                    // Both streams are joined so the message is found whichever one carries it.
                    string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                    process.WaitForExit();

                    Assert.Contains("No server answered.", output);
                    // Exit code 0 shows that finding no server ends the program normally rather
                    // than as a failure.
                    Assert.Equal(0, process.ExitCode);
                }
            }
            finally
            {
                ServerFixture.Answering = true;
            }
        }

        [Fact]
        public void ResolveAssemblyReturnsNullForANameItDoesNotHold()
        {
            // An unknown name gives null rather than an exception.
            Assert.Null(EmbeddedAssemblyResolver.ResolveAssembly("nothing.held, Version=1.0.0.0"));
        }
    }
}
