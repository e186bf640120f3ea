// Stand-in (stubs/) for the system's default browser: appends the URL it is started with to
// browser.log beside it. "--register" writes it into Mono's registry as the http open command,
// where the program looks for the default browser.
using System;
using System.IO;
using Microsoft.Win32;

namespace Prirelin.StubBrowser
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string exe = typeof(Program).Assembly.Location;
            if (args.Length == 1 && args[0] == "--register")
            {
                using (RegistryKey key = Registry.ClassesRoot.CreateSubKey("http\\shell\\open\\command"))
                {
                    key.SetValue("", exe + " %1");
                }
                Console.WriteLine("registered " + exe);
                return;
            }
            File.AppendAllText(Path.Combine(Path.GetDirectoryName(exe), "browser.log"), string.Join(" ", args) + Environment.NewLine);
        }
    }
}
