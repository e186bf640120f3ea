// Stand-in (stubs/): builds a book package from the catalogue: a zip holding prirelin{id}.dat, an
// SQLite file with the tables the client's AttachBookData copies.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Mono.Data.Sqlite;

namespace Prirelin.StubServer
{
    public static class BookPackage
    {
        const string Schema =
            "CREATE TABLE Prirelin_Books (BookID INTEGER, BookNum TEXT, BookName TEXT, GradeID INTEGER, SubjectID INTEGER, Author TEXT, BookVersion TEXT, CVersion INTEGER, Remark TEXT, BookState INTEGER, Pictrue BLOB);" +
            "CREATE TABLE Prirelin_BookContents (BCID INTEGER, BookID INTEGER, ShowOrder INTEGER, ParentID INTEGER, BCName TEXT);" +
            "CREATE TABLE Prirelin_BookCourseware (ItemID TEXT, CID TEXT, BookID INTEGER, BCID INTEGER, ShowOrder INTEGER);" +
            "CREATE TABLE Prirelin_Courseware (CID TEXT, CName TEXT, CKind INTEGER, CTypeID INTEGER, CVersion INTEGER, CContent BLOB, Extension TEXT);" +
            "CREATE TABLE Prirelin_CoursewareFiles (ItemID TEXT, CID TEXT, FileName TEXT, FilePath TEXT);";

        public static byte[] Build(XElement book)
        {
            string id = (string)book.Attribute("id");
            string dir = Path.Combine(Path.GetTempPath(), "prirelin-stub-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string dat = Path.Combine(dir, "prirelin" + id + ".dat");
                using (SqliteConnection conn = new SqliteConnection("Data Source=" + dat))
                {
                    conn.Open();
                    Exec(conn, Schema);
                    Exec(conn, "INSERT INTO Prirelin_Books VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,1,NULL)",
                        id, A(book, "num"), A(book, "name"), A(book, "grade"), A(book, "subject"), A(book, "author"), A(book, "edition"), A(book, "cversion"), A(book, "remark"));
                    AddContents(conn, id, book, "0");
                }
                SqliteConnection.ClearAllPools();
                using (MemoryStream ms = new MemoryStream())
                {
                    using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                    {
                        zip.CreateEntryFromFile(dat, Path.GetFileName(dat));
                    }
                    return ms.ToArray();
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        static void AddContents(SqliteConnection conn, string bookId, XElement parent, string parentId)
        {
            int order = 0;
            foreach (XElement c in parent.Elements("content"))
            {
                Exec(conn, "INSERT INTO Prirelin_BookContents VALUES (@p0,@p1,@p2,@p3,@p4)", A(c, "id"), bookId, ++order, parentId, A(c, "name"));
                int corder = 0;
                foreach (XElement cw in c.Elements("courseware"))
                {
                    string cid = A(cw, "id");
                    object content = A(cw, "remote") == "true" ? null : Encoding.UTF8.GetBytes(Store.Text(cw));
                    Exec(conn, "INSERT INTO Prirelin_BookCourseware VALUES (@p0,@p1,@p2,@p3,@p4)", A(c, "id") + "_" + cid, cid, bookId, A(c, "id"), ++corder);
                    Exec(conn, "INSERT INTO Prirelin_Courseware VALUES (@p0,@p1,1,1,1,@p2,@p3)", cid, A(cw, "name"), content, A(cw, "ext"));
                    foreach (XElement f in cw.Elements("file"))
                    {
                        Exec(conn, "INSERT INTO Prirelin_CoursewareFiles VALUES (@p0,@p1,@p2,@p3)", A(f, "item"), cid, A(f, "name"), A(f, "path"));
                    }
                }
                AddContents(conn, bookId, c, A(c, "id"));
            }
        }

        static string A(XElement e, string name)
        {
            return (string)e.Attribute(name);
        }

        static void Exec(SqliteConnection conn, string sql, params object[] values)
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
