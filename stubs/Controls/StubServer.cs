// Stand-in (stubs/): where the stand-in web clients find the stub server.
using System.Configuration;

namespace Prirelin.EldaRo.Controls
{
    /// <summary>
    /// The server's base address: appSettings "PrirelinServer" of the running program, by default
    /// the stub server on this machine.
    /// </summary>
    public static class StubServer
    {
        public static string Url(string path)
        {
            string baseUrl = ConfigurationManager.AppSettings["PrirelinServer"];
            return (string.IsNullOrEmpty(baseUrl) ? "http://localhost:7737" : baseUrl.TrimEnd('/')) + path;
        }
    }
}
