// Stand-in (stubs/) for the vendor's servers: sign-in, update, billing, files and pages, on one
// port of this machine. Usage: PrirelinStubServer.exe [dataDir] [port]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace Prirelin.StubServer
{
    public static class Program
    {
        static Store store;
        static string uploadDir;

        public static void Main(string[] args)
        {
            string dataDir = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../data");
            string port = args.Length > 1 ? args[1] : "7737";
            store = new Store(dataDir);
            uploadDir = Path.Combine(Path.GetTempPath(), "prirelin-stub-uploads");
            Directory.CreateDirectory(uploadDir);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("stub server on 127.0.0.1:" + port + ", data " + Path.GetFullPath(dataDir) + ", uploads " + uploadDir);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        static void Handle(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            string path = req.Url.AbsolutePath;
            var q = HttpUtility.ParseQueryString(req.Url.Query, Encoding.UTF8);
            byte[] body;
            using (MemoryStream ms = new MemoryStream())
            {
                req.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            int status = 200;
            string type = "text/html; charset=utf-8";
            byte[] answer;
            try
            {
                lock (store)
                {
                    if (path.StartsWith("/ws/") && req.HttpMethod == "POST")
                    {
                        type = "text/xml; charset=utf-8";
                        Dictionary<string, object> a;
                        string op = Soap.Read(Encoding.UTF8.GetString(body), out a);
                        answer = Encoding.UTF8.GetBytes(Soap.Write(op, Call(op, a, req)));
                    }
                    else if (path.StartsWith("/books/") && path.EndsWith(".zip"))
                    {
                        XElement book = store.Book(path.Substring(7, path.Length - 11));
                        if (book == null || store.Auth(q["un"], q["up"]) == null) throw new FileNotFoundException();
                        type = "application/zip";
                        answer = BookPackage.Build(book);
                    }
                    else if (path == "/remotes/downcfile.aspx")
                    {
                        XElement cw = store.Courseware(Crypto.DecryptDES(q["ccode"]));
                        if (cw == null || store.Auth(q["un"], q["up"]) == null) throw new FileNotFoundException();
                        type = "application/octet-stream";
                        answer = Encoding.UTF8.GetBytes(Store.Text(cw));
                    }
                    else if (path == "/Default.aspx" && req.HttpMethod == "POST")
                    {
                        answer = Encoding.UTF8.GetBytes(Upload(q, body));
                    }
                    else if (path.StartsWith("/uploads/") || path.StartsWith("/media/"))
                    {
                        string dir = path.StartsWith("/media/") ? Path.Combine(store.DataDir, "media") : uploadDir;
                        type = "application/octet-stream";
                        answer = File.ReadAllBytes(Path.Combine(dir, Path.GetFileName(HttpUtility.UrlDecode(path))));
                    }
                    else if (path == "/test/markpaid")
                    {
                        // Billing answers unpaid until a test marks the book paid for the user.
                        store.Paid.Add(q["un"] + ":" + q["book"]);
                        answer = Encoding.UTF8.GetBytes("paid");
                    }
                    else if (path == "/test/records")
                    {
                        type = "text/plain; charset=utf-8";
                        answer = Encoding.UTF8.GetBytes(string.Join("\n", store.Records));
                    }
                    else
                    {
                        // The small pages: each shows the path and what it was given.
                        string rows = string.Concat(q.AllKeys.Where(k => k != null).Select(k => "<li>" + HttpUtility.HtmlEncode(k + "=" + q[k]) + "</li>"));
                        answer = Encoding.UTF8.GetBytes("<html><body><h1>" + HttpUtility.HtmlEncode(path) + "</h1><ul>" + rows + "</ul></body></html>");
                    }
                }
            }
            catch (Exception ex)
            {
                status = ex is FileNotFoundException || ex is DirectoryNotFoundException ? 404 : 500;
                answer = Encoding.UTF8.GetBytes(ex.Message);
            }
            try
            {
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = type;
                ctx.Response.ContentLength64 = answer.Length;
                ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                ctx.Response.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("answer failed: " + ex.Message);
            }
        }

        static string S(Dictionary<string, object> a, string name)
        {
            object v;
            return a.TryGetValue(name, out v) ? v as string : null;
        }

        static string[] Arr(Dictionary<string, object> a, string name)
        {
            object v;
            return a.TryGetValue(name, out v) ? (v as string[] ?? new string[0]) : new string[0];
        }

        static string At(string[] values, int i)
        {
            return values.Length > i ? values[i] : "";
        }

        static object Call(string op, Dictionary<string, object> a, HttpListenerRequest req)
        {
            string site = "http://" + req.Url.Authority;
            switch (op)
            {
                case "GetUInfos":
                    {
                        XElement u = store.Auth(S(a, "uname"), S(a, "upwd"));
                        if (u == null) return new[] { "0", "用户名或密码错误" };
                        return new[] { "1", "登录成功", (string)u.Attribute("school"), (string)u.Attribute("sn"), (string)u.Attribute("status") };
                    }
                case "ChangeUserCode":
                    {
                        XElement u = store.Auth(S(a, "uname"), S(a, "oldpwd"));
                        if (u == null) return new[] { "0", "原密码错误" };
                        u.SetAttributeValue("pwd", S(a, "newpwd"));
                        return new[] { "1", "密码修改成功" };
                    }
                case "SubmitSuggest":
                    {
                        XElement u = store.Auth(S(a, "uname"), S(a, "upwd"));
                        if (u == null) return false;
                        store.Records.Add("suggest|" + (string)u.Attribute("name") + "|" + S(a, "title") + "|" + S(a, "relcode") + "|" + S(a, "content"));
                        return true;
                    }
                case "GetBooks":
                    {
                        string[] idata = Arr(a, "idata"), qs = Arr(a, "querys");
                        if (store.Auth(At(idata, 2), At(idata, 3)) == null) return new string[0][];
                        return store.Books.Where(b => (string)b.Attribute("grade") == At(qs, 0) && (string)b.Attribute("subject") == At(qs, 1)
                                && (At(qs, 2) == "" || (string)b.Attribute("edition") == At(qs, 2)))
                            .Select(b => new[] { (string)b.Attribute("author"), (string)b.Attribute("id"), (string)b.Attribute("name"), (string)b.Attribute("vname"),
                                (string)b.Attribute("price"), (string)b.Attribute("remark"), (string)b.Attribute("size"), (string)b.Attribute("edition") }).ToArray();
                    }
                case "BuyBook":
                    {
                        XElement u = store.Auth(S(a, "uname"), S(a, "upwd"));
                        if (u == null) return new[] { "100", null };
                        string bookId = Crypto.DecryptDES(S(a, "bookid"));
                        if (store.Book(bookId) == null || !store.Paid.Contains((string)u.Attribute("name") + ":" + bookId)) return new[] { "0", null };
                        return new[] { "1", site + "/books/" + bookId + ".zip?sn={0}&lc={1}&un={2}&up={3}&b={4}" };
                    }
                case "GetSysBaseData":
                    {
                        string[] idata = Arr(a, "idata");
                        XElement u = store.Auth(At(idata, 2), At(idata, 3));
                        if (u == null) return new[] { new[] { "0", "用户验证失败" } };
                        List<string[]> rows = new List<string[]>();
                        rows.Add(new[] { "1", "成功" });
                        rows.Add(new[] { (string)u.Attribute("school"), (string)u.Attribute("sn"), (string)u.Attribute("status") });
                        foreach (XElement p in u.Elements("prepare"))
                        {
                            rows.Add(new[] { "P", (string)p.Attribute("grade"), (string)p.Attribute("subject"), (string)p.Attribute("edition") });
                        }
                        foreach (string local in Arr(a, "localBooks"))
                        {
                            string[] parts = local.Split(':');
                            XElement b = store.Book(parts[0]);
                            if (b != null && (int)b.Attribute("cversion") > Convert.ToInt32(At(parts, 1) == "" ? "0" : parts[1]))
                            {
                                string url = site + "/books/" + parts[0] + ".zip?un=" + HttpUtility.UrlEncode(At(idata, 2)) + "&up=" + HttpUtility.UrlEncode(At(idata, 3));
                                rows.Add(new[] { "U", parts[0], (string)b.Attribute("name"), (string)b.Attribute("cversion"), url });
                            }
                        }
                        return rows.ToArray();
                    }
                case "GetSysMessage":
                    {
                        string[] idata = Arr(a, "idata");
                        if (store.Auth(At(idata, 2), At(idata, 3)) == null) return new string[0][];
                        return store.Messages.Elements("message").Select(m => new[] { (string)m.Attribute("module"), (string)m.Attribute("type"), (string)m.Attribute("action"), m.Value }).ToArray();
                    }
                case "GetSBG":
                    {
                        XElement cw = store.Courseware(S(a, "fileName"));
                        XElement b = cw == null ? null : cw.Ancestors("book").First();
                        if (b == null) return new[] { "", "", "" };
                        return new[] { store.Name("subject", (string)b.Attribute("subject")), (string)b.Attribute("name"), store.Name("grade", (string)b.Attribute("grade")) };
                    }
                case "Insert":
                    store.Records.Add("upload|" + string.Join("|", Arr(a, "info")));
                    return true;
            }
            throw new InvalidOperationException("unknown operation " + op);
        }

        /// <summary>
        /// One piece of an upload: the first (offset 0) names the stored file, the rest append to it.
        /// </summary>
        static string Upload(System.Collections.Specialized.NameValueCollection q, byte[] piece)
        {
            string real = q["real"];
            if (q["offset"] == "0")
            {
                real = q["user"] + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + Path.GetFileName(q["name"]);
                File.WriteAllBytes(Path.Combine(uploadDir, real), new byte[0]);
            }
            string file = Path.Combine(uploadDir, Path.GetFileName(real ?? ""));
            if (!File.Exists(file) || new FileInfo(file).Length != Convert.ToInt64(q["offset"])) return "ERROR|上传数据不完整";
            using (FileStream fs = new FileStream(file, FileMode.Append)) fs.Write(piece, 0, piece.Length);
            return "OK|" + real;
        }
    }
}
