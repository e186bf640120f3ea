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
            // several browsers may be started at once: each appends its line under a file lock
            byte[] line = System.Text.Encoding.UTF8.GetBytes(string.Join(" ", args) + Environment.NewLine);
            using (FileStream log = new FileStream(Path.Combine(Path.GetDirectoryName(exe), "browser.log"), FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite))
            {
                for (int tries = 0; ; tries++)
                {
                    try
                    {
                        log.Lock(0, 1);
                        break;
                    }
                    catch (IOException)
                    {
                        if (tries == 500) throw;
                        System.Threading.Thread.Sleep(10);
                    }
                }
                log.Seek(0, SeekOrigin.End);
                log.Write(line, 0, line.Length);
                log.Flush();
                log.Unlock(0, 1);
            }
        }
    }
}
