/*
 * Runs the built program as a separate mono process against a TempFolder and checks which output
 * files appear. One test passes the folders, the extension and /R on the command line; the other
 * saves an .axs settings file and passes it with /X. Both use relative folder names, which resolve
 * against the working directory set to the temp root.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace welraRia.AutoXSLT.Tests
{
    /// <summary>
    /// Starts the built AutoXSLT.exe under Mono in a temporary folder with relative paths, as a
    /// user would on this host, and waits for it to close by itself.
    /// </summary>
    public class CommandLineTests
    {
        static void RunProgram(string folder, string arguments)
        {
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoXSLT.exe") + "\" " + arguments)
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
            };
            using (var program = Process.Start(start))
            {
                // Waits up to 60 seconds and kills a hung program before the assertion, so it does
                // not outlive the test.
                bool exited = program.WaitForExit(60000);
                if (!exited) program.Kill();
                Assert.True(exited, "the program did not close by itself");
            }
        }

        [Fact]
        public void ConvertsFoldersGivenOnTheCommandLine()
        {
            using (var dir = new TempFolder())
            {
                RunProgram(dir.Root, "in out html /R");
                Assert.True(File.Exists(Path.Combine(dir.Out, "a.html")));
                Assert.True(File.Exists(Path.Combine(dir.Out, "sub", "b.html")));
            }
        }

        [Fact]
        public void RunsASettingsFileWithX()
        {
            using (var dir = new TempFolder())
            {
                new XSLT { InputFolder = "in", OutputFolder = "out", OutputFileExt = "xhtml", DefaultStylesheet = "" }.Save(Path.Combine(dir.Root, "s.axs"));
                RunProgram(dir.Root, "s.axs /X");
                Assert.True(File.Exists(Path.Combine(dir.Out, "a.xhtml")));
                // Recursive is never set on these settings, and the test expects in/sub to be left
                // out.
                Assert.False(Directory.Exists(Path.Combine(dir.Out, "sub")));
            }
        }
    }
}
