// Stand-in (stubs/): the stub server's data, read from stubs/data, and what the server is told at
// run time (paid books, changed passwords, suggestions and uploads), kept in memory.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Prirelin.StubServer
{
    public class Store
    {
        public readonly string DataDir;
        public readonly XElement Users;
        public readonly XElement Catalogue;
        public readonly XElement Messages;
        public readonly HashSet<string> Paid = new HashSet<string>();
        public readonly List<string> Records = new List<string>();

        public Store(string dataDir)
        {
            DataDir = dataDir;
            Users = XElement.Load(Path.Combine(dataDir, "users.xml"));
            Catalogue = XElement.Load(Path.Combine(dataDir, "catalogue.xml"));
            Messages = XElement.Load(Path.Combine(dataDir, "messages.xml"));
        }

        /// <summary>
        /// The user whose DES-encrypted name and password MD5 match, or null.
        /// </summary>
        public XElement Auth(string encName, string pwd)
        {
            string name;
            try { name = Crypto.DecryptDES(encName); }
            catch { return null; }
            return Users.Elements("user").FirstOrDefault(u => (string)u.Attribute("name") == name && (string)u.Attribute("pwd") == pwd);
        }

        public IEnumerable<XElement> Books
        {
            get { return Catalogue.Elements("book"); }
        }

        public XElement Book(string id)
        {
            return Books.FirstOrDefault(b => (string)b.Attribute("id") == id);
        }

        public XElement Courseware(string cid)
        {
            return Catalogue.Descendants("courseware").FirstOrDefault(c => (string)c.Attribute("id") == cid);
        }

        /// <summary>
        /// The name of a grade or subject by its code.
        /// </summary>
        public string Name(string kind, string dm)
        {
            return Catalogue.Elements(kind).Where(g => (string)g.Attribute("dm") == dm).Select(g => (string)g.Attribute("ct")).FirstOrDefault() ?? "";
        }

        /// <summary>
        /// A courseware's own text, without its attached files.
        /// </summary>
        public static string Text(XElement courseware)
        {
            return string.Concat(courseware.Nodes().OfType<XText>().Select(t => t.Value)).Trim();
        }
    }
}
