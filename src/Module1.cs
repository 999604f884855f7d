/*
 * A console command loop: Main reads a line, lowercases it and dispatches it through a switch to
 * static helpers, which run one at a time and share no state. Helpers that need more input prompt
 * for it themselves with Console.ReadLine. The start, md, mt and github actions catch any
 * exception and print its message, so a failed action returns to the prompt instead of ending the
 * program. The prompt names only four commands, while ShowHelp lists all eight.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.IO;

namespace ValleNia
{
    internal static class Module1
    {
        [STAThread]
        public static void Main()
        {
            // Declared outside the loop because the while condition reads the last command after
            // the body has run.
            string input;

            do
            {
                Console.Write("Enter a command ('help', 'exit', 'ip', 'md'): ");
                // ReadLine returns null at end of input (closed stdin or redirected file), which
                // is taken as "exit"; lowering makes commands case-insensitive, so "EXIT" also
                // ends the loop.
                input = (Console.ReadLine() ?? "exit").ToLower();

                // The whole lowercased line must match a case exactly; spaces are not trimmed, so
                // " ip" falls through to the default message.
                switch (input)
                {
                    case "ip":
                        DisplayIPAddresses();
                        break;

                    case "start":
                        StartApplication();
                        break;

                    case "echo":
                        EchoText();
                        break;

                    case "md":
                        CreateFolder();
                        break;

                    case "mt":
                        CreateTextFile();
                        break;

                    case "github":
                        OpenGitHubLink();
                        break;

                    case "help":
                        ShowHelp();
                        break;

                    // This case does nothing itself: the blank line is still printed, and then the
                    // loop condition sees "exit" and stops.
                    case "exit":
                        break;

                    default:
                        Console.WriteLine("Invalid command. Please try again.");
                        break;
                }

                Console.WriteLine();
            }
            while (input != "exit");
        }

        public static void DisplayIPAddresses()
        {
            Console.WriteLine("Local IP Addresses:");

            // Resolves this machine's own host name to its addresses; the filter below prints only
            // IPv4 and IPv6 entries and skips any other address family.
            IPAddress[] localIPs = Dns.GetHostAddresses(Dns.GetHostName());
            foreach (IPAddress ip in localIPs)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork || ip.AddressFamily == AddressFamily.InterNetworkV6)
                    Console.WriteLine(ip.ToString());
            }
        }

        public static void StartApplication()
        {
            Console.Write("Enter the path or name of the application to start: ");
            string appPath = Console.ReadLine();

            try
            {
                // Whatever was typed is passed straight to the process launcher; any exception,
                // including one for an empty or missing path, is reported by the catch below.
                Process.Start(appPath);
                Console.WriteLine("Application '{0}' started.", appPath);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed to start the application.");
                Console.WriteLine("Error: " + ex.Message);
            }
        }

        public static void EchoText()
        {
            Console.Write("Enter the text to echo: ");
            string textToEcho = Console.ReadLine();
            // A null from ReadLine at end of input is formatted as empty text, so only "Echo: " is
            // printed.
            Console.WriteLine("Echo: {0}", textToEcho);
        }
        
        public static void CreateFolder()
        {
            Console.Write("Enter the path for the folder: ");
            string folderPath = Console.ReadLine();

            try
            {
                // CreateDirectory also creates missing parent folders and does not fail if the
                // folder already exists, so the success message prints in that case too.
                Directory.CreateDirectory(folderPath);
                Console.WriteLine("Folder '{0}' created successfully.", folderPath);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed to create the folder.");
                Console.WriteLine("Error: " + ex.Message);
            }
        }

        public static void CreateTextFile()
        {
            Console.Write("Enter the path for the text file: ");
            string filePath = Console.ReadLine();

            Console.Write("Enter the text to write in the file: ");
            string textToWrite = Console.ReadLine();

            try
            {
                // WriteAllText replaces the contents of an existing file, so the "created" message
                // also appears when a file was overwritten.
                File.WriteAllText(filePath, textToWrite);
                Console.WriteLine("Text file '{0}' created successfully.", filePath);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed to create the text file.");
                Console.WriteLine("Error: " + ex.Message);
            }
        }
        public static void OpenGitHubLink()
        {
            // The target is fixed in code; this command takes no user input.
            string gitHubLink = "https://github.com/example-user";

            try
            {
                // The URL is handed to the process launcher like an application path, and any
                // failure to open it is caught and printed.
                Process.Start(gitHubLink);
                Console.WriteLine("Opening GitHub link: {0}", gitHubLink);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed to open the GitHub link.");
                Console.WriteLine("Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Lists every case handled by the switch in Main, so it needs updating whenever a command
        /// is added there.
        /// </summary>
        public static void ShowHelp()
        {
            Console.WriteLine("Available commands:");
            Console.WriteLine("'ip' - Display local IP addresses (IPv4 and IPv6).");
            Console.WriteLine("'start' - Start an application.");
            Console.WriteLine("'echo' - Display the text you type.");
            Console.WriteLine("'md' - Create a folder in the specified path.");
            Console.WriteLine("'mt' - Create a text file with user-defined text.");
            Console.WriteLine("'github' - Open the GitHub link.");
            Console.WriteLine("'help' - Show available commands.");
            Console.WriteLine("'exit' - Exit the application.");
        }
    }
}
