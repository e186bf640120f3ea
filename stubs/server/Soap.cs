// Stand-in (stubs/): SOAP 1.1 reading and writing for the stub server, namespace http://tempuri.org/.
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml.Linq;

namespace Prirelin.StubServer
{
    public static class Soap
    {
        static readonly XNamespace Env = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>
        /// The operation's name and its parameters: a string, null, or a string[] for arrays.
        /// </summary>
        public static string Read(string body, out Dictionary<string, object> args)
        {
            // Only the first child of Body is taken as the operation, and a single level of child
            // elements is read as an array.
            XElement op = XDocument.Parse(body).Root.Element(Env + "Body").Elements().First();
            args = new Dictionary<string, object>();
            foreach (XElement p in op.Elements())
            {
                if ((string)p.Attribute(Xsi + "nil") == "true") args[p.Name.LocalName] = null;
                else if (p.HasElements) args[p.Name.LocalName] = p.Elements().Select(s => (string)s.Attribute(Xsi + "nil") == "true" ? null : s.Value).ToArray();
                else args[p.Name.LocalName] = p.Value;
            }
            return op.Name.LocalName;
        }

        /// <summary>
        /// The response envelope for a string, bool, string[] or string[][] result.
        /// </summary>
        public static string Write(string op, object result)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><soap:Body>");
            sb.Append("<" + op + "Response xmlns=\"http://tempuri.org/\"><" + op + "Result>");
            if (result is string[][])
            {
                foreach (string[] row in (string[][])result) sb.Append("<ArrayOfString>" + Strings(row) + "</ArrayOfString>");
            }
            else if (result is string[]) sb.Append(Strings((string[])result));
            else if (result is bool) sb.Append((bool)result ? "true" : "false");
            else sb.Append(SecurityElement.Escape(result as string));
            sb.Append("</" + op + "Result></" + op + "Response></soap:Body></soap:Envelope>");
            return sb.ToString();
        }

        static string Strings(string[] values)
        {
            return string.Concat(values.Select(v => v == null ? "<string xsi:nil=\"true\" />" : "<string>" + SecurityElement.Escape(v) + "</string>"));
        }
    }
}
