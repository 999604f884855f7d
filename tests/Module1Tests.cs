/*
 * Tests drive the interactive command loop in Module1.Main by feeding it a scripted input string
 * as console input and capturing everything it prints. Each script is a series of
 * newline-separated lines: a command, then any follow-up answers, then usually exit. The
 * assertions check the printed text and any folders or files the commands created. Folders come
 * from NewTempFolder and are left in place after each test.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace ValleNia.Tests
{
    // All tests share the process console, so they stay in one class and run one at a time.
    public class Module1Tests
    {
        /// <summary>
        /// Returns all text Main wrote during one run of the given script.
        /// </summary>
        private static string Run(string input)
        {
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            StringWriter output = new StringWriter();
            try
            {
                Console.SetIn(new StringReader(input));
                Console.SetOut(output);
                Module1.Main();
            }
            finally
            {
                // Restoring in finally keeps later tests and the test runner from writing into a
                // stale reader or writer, even if Main throws.
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }
            return output.ToString();
        }

        private static string NewTempFolder()
        {
            // A random name lets repeated runs avoid colliding with earlier folders.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void HelpListsEveryCommand()
        {
            string output = Run("help\nexit\n");

            // Each help line must contain the command in quotes followed by " - ", so a changed
            // format fails this test.
            foreach (string command in new[] { "ip", "start", "echo", "md", "mt", "github", "help", "exit" })
                Assert.Contains("'" + command + "' - ", output);
        }

        [Fact]
        public void IpPrintsTheMachinesAddresses()
        {
            string output = Run("ip\nexit\n");

            Assert.Contains("Local IP Addresses:", output);
            // Only IPv4 and IPv6 host addresses are expected, each ending its own line.
            foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName())
                .Where(a => a.AddressFamily == AddressFamily.InterNetwork || a.AddressFamily == AddressFamily.InterNetworkV6))
                Assert.Contains(ip.ToString() + Environment.NewLine, output);
        }

        [Fact]
        public void EchoPrintsTheTypedText()
        {
            Assert.Contains("Echo: hello there", Run("echo\nhello there\nexit\n"));
        }

        [Fact]
        public void MdCreatesANestedFolderAndReportsAnEmptyPath()
        {
            // Neither "a" nor "b" exists yet, so md must create the intermediate folder as well.
            string folder = Path.Combine(NewTempFolder(), "a", "b");

            Assert.Contains("created successfully", Run("md\n" + folder + "\nexit\n"));
            Assert.True(Directory.Exists(folder));
            Assert.Contains("Failed to create the folder.", Run("md\n\nexit\n"));
        }

        [Fact]
        public void MtWritesTheTextAndReportsAMissingFolder()
        {
            string folder = NewTempFolder();
            string file = Path.Combine(folder, "note.txt");

            Assert.Contains("created successfully", Run("mt\n" + file + "\nsome text\nexit\n"));
            Assert.Equal("some text", File.ReadAllText(file));
            // The "missing" parent is never created, so mt must report failure instead of creating
            // it.
            string missing = Path.Combine(folder, "missing", "note.txt");
            Assert.Contains("Failed to create the text file.", Run("mt\n" + missing + "\ntext\nexit\n"));
        }

        [Fact]
        public void StartStartsAProgramOnThePathAndReportsAnUnknownName()
        {
            // This relies on a program named true being found on the PATH.
            Assert.Contains("Application 'true' started.", Run("start\ntrue\nexit\n"));
            Assert.Contains("Failed to start the application.", Run("start\nno-such-program-here\nexit\n"));
        }

        [Fact]
        public void UnknownCommandIsReportedAndExitIgnoresCase()
        {
            // Upper-case EXIT must stop the loop, so the trailing help line is never read.
            string output = Run("foo\nEXIT\nhelp\n");

            Assert.Contains("Invalid command. Please try again.", output);
            Assert.DoesNotContain("Available commands:", output);
        }

        [Fact]
        public void EndOfInputEndsTheLoopLikeExit()
        {
            // The script has no exit line.
            Assert.Contains("Echo: last words", Run("echo\nlast words\n"));
        }
    }
}
