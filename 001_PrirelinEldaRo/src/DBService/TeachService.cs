/*
 * Keeps a per-user local database of books, book content trees, courseware, courseware files,
 * personal lesson plans and bookmarks, and calls a remote update service proxy to buy and list
 * books. Update archives found in a temp folder are unzipped, and the book database inside is
 * attached and copied into the local tables under the given user name in one transaction, then
 * detached and deleted. The read methods map query rows onto model objects and swallow errors,
 * returning an empty list or null instead of throwing. Courseware content stored as a blob is
 * written out to the temp folder on demand, after a check that the target path stays inside that
 * folder. Lesson-plan deletes run in a transaction and queue a sync record when the user's sync
 * habit is switched on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Prirelin.EldaRo.DataBase;
using System.Data;
using System.IO;
using System.Collections;
using log4net;
using Prirelin.EldaRo.Util;
using Prirelin.EldaRo.Controls;
using System.Web;

namespace Prirelin.EldaRo.DBService
{
    /// <summary>
    /// Holds no state of its own apart from the logger; the database methods ask DbFactory for a
    /// fresh helper on each call instead of sharing one between calls.
    /// </summary>
    public static class TeachService
    {
        /// <summary>
        /// Check whether the local book table is empty
        /// </summary>
        /// <param name="uname"></param>
        /// <returns></returns>
        public static bool CheckInitBook(String uname)
        {
            // Starts false, so a failed query reads the same as "the table has rows".
            bool pb = false;
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                IDbConnection conn = idb.GetConnection();
                // Counts rows across the whole table, for all user names together.
                object obj = idb.ExecuteScalar(conn, "SELECT count(BookID) FROM Prirelin_Books");
                // Null and DBNull are screened out before converting; the result is true only when
                // the count is exactly zero.
                if (obj != null && obj != DBNull.Value && Convert.ToInt32(obj) == 0)
                {
                    pb = true;
                }
            }
            catch (Exception ex)
            {
                
                logger.Debug(ex.Message);
            }
            return pb;
        }
        /// <summary>
        /// Returns the status code from element 0 of the service reply and sets url from element 1,
        /// with the encrypted request fields substituted into it. A null reply or any exception
        /// leaves the result at 0 and url at null, unless element 0 was already converted before
        /// the failure.
        /// </summary>
        public static int BuyBook(String uname, String upwd, String sn, string lcode, String bookid, out string url)
        {
            //[out] r: 0 book not found;1 buy successful;100 unknown error
            int r = 0;
            // An out parameter must be assigned before any exit, and null here means the caller
            // gets no link.
            url = null;
            try
            {
                Prirelin.EldaRo.Controls.PrirelinUpdateWS.CUpdateService webs = new Prirelin.EldaRo.Controls.PrirelinUpdateWS.CUpdateService();
                // The same key encrypts the user name, serial, local code and book id below; the
                // parameters are overwritten with their encrypted forms, so the URL formatting
                // further down uses the encrypted values.
                string key = "CHANGEME";//[In] SN,//[In] LocalCode,//[In] UName,//[In] UPWD)

                uname = NetworkUtil.EncryptDES(uname, key);
                sn = NetworkUtil.EncryptDES(sn, key);
                lcode = NetworkUtil.EncryptDES(lcode, key);
                bookid = NetworkUtil.EncryptDES(bookid, key);
                // The reply is read as [0] status code and [1] URL template; a reply with only one
                // element sets r and then throws on res[1], so r keeps the converted status while
                // url stays null.
                string[] res = webs.BuyBook(uname, upwd, sn, lcode, bookid);
                if (res != null)
                {
                    // A non-numeric status makes Convert.ToInt32 throw, which the catch logs, and
                    // r stays 0.
                    r = Convert.ToInt32(res[0]);
                    url = res[1];
                    if (url != null)
                    {
                        // The template's placeholders {0} to {4} receive sn, lcode, uname, upwd
                        // and bookid in that order, each URL-encoded so that reserved characters
                        // are escaped. A template with an index above 4 or a stray brace makes
                        // string.Format throw, and url keeps the raw template text.
                        url = string.Format(url, new object[] {HttpUtility.UrlEncode(sn), HttpUtility.UrlEncode(lcode),HttpUtility.UrlEncode(uname), HttpUtility.UrlEncode(upwd), HttpUtility.UrlEncode(bookid) });
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Debug(ex.Message);
            }
            return r;
        }
        /// <summary>
        /// Follows the same request and formatting steps as BuyBook against the same service
        /// method. The one difference is that the password goes into the URL template without URL
        /// encoding.
        /// </summary>
        public static int FirstBuyBook(String uname, String upwd, String sn, string lcode, String bookid, out string url)
        {
            //[out] r: 0 book not found;1 buy successful;100 unknown error
            int r = 0;
            // Assigned up front so that every exit, including the catch, leaves the out parameter
            // set.
            url = null;
            try
            {
                Prirelin.EldaRo.Controls.PrirelinUpdateWS.CUpdateService webs = new Prirelin.EldaRo.Controls.PrirelinUpdateWS.CUpdateService();
                string key = "CHANGEME";//[In] SN,//[In] LocalCode,//[In] UName,//[In] UPWD)

                uname = NetworkUtil.EncryptDES(uname, key);
                sn = NetworkUtil.EncryptDES(sn, key);
                lcode = NetworkUtil.EncryptDES(lcode, key);
                bookid = NetworkUtil.EncryptDES(bookid, key);
                string[] res = webs.BuyBook(uname, upwd, sn, lcode, bookid);
                if (res != null)
                {
                    r = Convert.ToInt32(res[0]);
                    url = res[1];
                    if (url != null)
                    {
                        // Placeholder {3} receives upwd as given, while the other four values are
                        // URL-encoded.
                        url = string.Format(url, new object[] { HttpUtility.UrlEncode(sn), HttpUtility.UrlEncode(lcode), HttpUtility.UrlEncode(uname), upwd, HttpUtility.UrlEncode(bookid) });
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Debug(ex.Message);
            }
            return r;
        }
        /// <summary>
        /// Check the update file
        /// </summary>
        /// <param name="temp_path"></param>
        public static void CheckUpdateFile(String temp_path,string username)
        {
            // Scans temp_path for archives named up_temp.<bookID>.zip and hands each one to
            // AttachBookData for the given user.
            try
            {
                // A missing temp_path makes GetFiles throw, and the outer catch only logs it, so
                // nothing is processed.
                string[] filenames = System.IO.Directory.GetFiles(temp_path,"up_temp.*.zip");               
                foreach (string filename in filenames)
                {
                    int start = filename.IndexOf("up_temp.") + "up_temp.".Length;
                    String bookID = filename.Substring(start, filename.IndexOf(".zip") - start);
                    try
                    {
                        AttachBookData(filename, temp_path,bookID,username);
                    }
                    catch (Exception ex)
                    {
                        // A failed attach is logged, and the remaining update files are still processed.
                        logger.Debug(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only errors from listing the directory reach this handler; errors from a single
                // archive are handled inside the loop.
                logger.Debug(ex.Message);
            }
        }
        /// <summary>
        /// Unpacks one update archive, finds the book database extracted from it, and replaces the
        /// user's rows for that book with the rows that database holds. It returns true only when
        /// the copy transaction commits. The archive is deleted after a successful unzip and the
        /// extracted file after the detach. An ATTACH failure is rethrown to the caller, and on
        /// that path the extracted file is not deleted.
        /// </summary>
        public static bool AttachBookData(String filename,String temp_path,string bookID,string username)
        {
            // Stays false on every early return and is set only after a successful commit.
            bool bo = false;
            //First.Check the file
            if (!File.Exists(filename))
            {
                return bo;
            }
            FileInfo fi = new FileInfo(filename);
            // Archives under 1000 bytes are treated as incomplete: they are deleted, any failure
            // to delete is ignored, and the method returns false.
            if (fi.Length < 1000)//may be empty file
            {
                try
                {
                    File.Delete(filename);
                }
                catch
                {
                    
                }
                return bo;
            }
            string origin_name = null;
             //Second.
            try
            {
                // UnZip takes an array of archive path then destination folder. A failed unzip
                // returns before the archive is deleted, so the archive stays on disk.
                NetworkUtil.UnZip(new string[] { filename, temp_path });
            }
            catch (Exception ex)
            {
                logger.Debug("--unzip error--",ex);
                return bo;
            }
            //Third.Chose the file
            int isSample = 1;
            // isSample becomes the PublicType value written below: 1 by default, 0 when the
            // extracted file name contains "Sample".
            try
            {
                File.Delete(filename);
                // The search is limited to files named prirelin<bookID>...dat, and only the first
                // match in the listing is used; with none found the method returns false.
                string[] filenames = System.IO.Directory.GetFiles(temp_path, "prirelin" + bookID+"*.dat");
                if (filenames.Length == 0)
                {
                    return bo;
                }
                filename = filenames[0];
                // The name after the last backslash is used only for the "Sample" test, and that
                // test is case-sensitive, so "sample" does not switch isSample.
                origin_name = filename.Substring(filename.LastIndexOf("\\") + 1);
                if (origin_name.IndexOf("Sample")>=0)
                {
                    isSample = 0;
                }
            }
            catch
            {
            }            
            //Forth.Update.
            IDbHelper dbhelper = DbFactory.CreateHelper();
            // ATTACH, the copy transaction and DETACH must all run on this one connection, because
            // in SQLite an attached database is visible only to the connection that attached it.
            IDbConnection cnn = dbhelper.GetConnection();
            try
            {
                // Tables in the attached file are addressed through this alias, for example
                // course.Prirelin_Books.
                String course = "course";
                String set = course + ".";
                // Passed in the KEY clause of ATTACH so that the book file can be opened.
                String key = "DB_KEY_PLACEHOLDER";
                cnn.Open();
                 IDbCommand cmd = null;
                try
                {
                    // Backslashes are converted to the platform separator and single quotes are
                    // doubled so the path stays one SQL string literal, for example O'Neil becomes
                    // O''Neil.
                    cmd = dbhelper.CreateCommand(cnn, "ATTACH '" + filename.Replace('\\', Path.DirectorySeparatorChar).Replace("'", "''") + "' as " + course + " KEY '" + key + "'");
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    logger.Debug("--attach book --", ex);
                    // Rethrowing skips the copy entirely; the finally blocks dispose the command
                    // and the connection, and CheckUpdateFile's inner catch logs the error.
                    throw ex;
                }
                finally
                {
                    cmd.Dispose();
                }
                // Every delete and insert below shares this transaction, so a failure part-way
                // leaves the user's previous book data untouched.
                IDbTransaction tran = cnn.BeginTransaction();
                try
                {
                    // Deleting before inserting makes a repeated update replace the user's rows
                    // instead of duplicating them. The insert copies every row of the attached
                    // Prirelin_Books, stamps it with the user name and with isSample as
                    // PublicType, and reads the source column Pictrue into Picture.
                    dbhelper.ExecuteNonQuery(tran, "DELETE FROM Prirelin_Books where BookID=@BookID AND UserName=@UserName", bookID, username);
                    dbhelper.ExecuteNonQuery(tran, "INSERT INTO Prirelin_Books(BookID,BookNum,BookName,GradeID,SubjectID,Author,BookVersion,CVersion,Remark,BookState,Picture,PublicType,UserName)  SELECT BookID,BookNum,BookName,GradeID,SubjectID,Author,BookVersion,CVersion,Remark,BookState,Pictrue,"+isSample+",@UserName FROM " + set + "Prirelin_Books", username);

                    // The content tree is replaced the same way, with the user name added to each
                    // copied row.
                    dbhelper.ExecuteNonQuery(tran, "DELETE FROM Prirelin_BookContents where BookID=@BookID AND UserName=@UserName", bookID, username);
                    dbhelper.ExecuteNonQuery(tran, "INSERT INTO Prirelin_BookContents (BCID,BookID,ShowOrder,ParentID,BCName,UserName) SELECT BCID,BookID,ShowOrder,ParentID,BCName,@UserName FROM " + set + "Prirelin_BookContents", username);

                    // Courseware linked to this book is removed only when no link to another book
                    // exists, so shared courseware survives. This must run before the link rows
                    // are deleted on the next line, because it reads those links. The values are
                    // passed in placeholder order: BookID, BookID, UserName.
                    dbhelper.ExecuteNonQuery(tran, "DELETE FROM Prirelin_Courseware where CID in (SELECT CID FROM Prirelin_BookCourseware WHERE BookID = @BookID )  AND CID not in (SELECT CID FROM Prirelin_BookCourseware WHERE BookID <> @BookID ) AND UserName=@UserName", bookID, bookID, username);
                    dbhelper.ExecuteNonQuery(tran, "DELETE FROM Prirelin_BookCourseware where BookID=@BookID AND UserName=@UserName", bookID, username);
                    // Runs after the courseware delete: file rows whose CID no longer appears in
                    // Prirelin_Courseware are dropped for this user.
                    dbhelper.ExecuteNonQuery(tran, "DELETE FROM Prirelin_CoursewareFiles where CID not in (SELECT CID FROM Prirelin_Courseware) AND UserName=@UserName", username);
                    //补充用户名信息
                    dbhelper.ExecuteNonQuery(tran, "INSERT INTO Prirelin_BookCourseware (ItemID,CID,BookID,BCID,ShowOrder,UserName) SELECT ItemID,CID,BookID,BCID,ShowOrder,@UserName FROM " + set + "Prirelin_BookCourseware", username);
                    dbhelper.ExecuteNonQuery(tran, "INSERT INTO Prirelin_Courseware(CID,CName,CKind,CTypeID,CVersion,CContent,Extension,UserName) SELECT CID,CName,CKind,CTypeID,CVersion,CContent,Extension,@UserName FROM " + set + "Prirelin_Courseware", username);
                    dbhelper.ExecuteNonQuery(tran, "INSERT INTO Prirelin_CoursewareFiles(ItemID,CID,FileName,FilePath,UserName) SELECT ItemID,CID,FileName,FilePath,@UserName FROM " + set + "Prirelin_CoursewareFiles", username);
                    // bo is set only after Commit returns, so a failed commit also leaves the
                    // result false.
                    tran.Commit();
                    bo = true;
                }
                catch (Exception ex)
                {
                    logger.Debug("-update book-", ex);
                    // After rollback the method carries on to detach and clean up, and returns
                    // false.
                    tran.Rollback();
                }               
                try
                {
                    // The detach is attempted whether or not the copy committed; its errors are
                    // ignored, and the finally closes the connection either way.
                    cmd = dbhelper.CreateCommand(cnn, "DETACH "+course);
                    cmd.ExecuteNonQuery();
                }
                catch
                {
                    
                }
                finally
                {
                    cmd.Dispose();
                    cnn.Close();
                }
            }
            finally
            {
                // Runs on both the normal path and the rethrow from the ATTACH step.
                if (cnn != null) cnn.Dispose();
            }
            try
            {
                // Removes the extracted book file whatever the copy result was; a failure to
                // delete is ignored.
                File.Delete(filename);
            }
            catch
            {
                
            }
            return bo;
        }
        /// <summary>
        /// Get all the book
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public static IList<Books> GetBookList(string username)
        {
            // Errors are swallowed, so a failed query looks like a user with no books. Only
            // BookID, BookName and PublicType are filled in.
            IList<Books> booklist = new List<Books>();
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                IDbConnection conn = idb.GetConnection();
                // The while loop is the body of the using statement, so the reader is disposed
                // after the last row.
                using (IDataReader reader = idb.ExecuteReader(conn, "SELECT * FROM  Prirelin_Books WHERE UserName=@UserName", username))
                while (reader.Read())
                {
                    Books b = new Books();
                    b.BookID = ReaderUtil.GetInt(reader, "BookID");
                    b.BookName = ReaderUtil.GetString(reader, "BookName");
                    b.PublicType = ReaderUtil.GetInt(reader, "PublicType");
                    booklist.Add(b);
                }
            }
            catch
            {
            }
            return booklist;
        }
        /// <summary>
        /// Get the book preparation
        /// </summary>
        /// <returns></returns>
        public static IList<Books> GetBookPreList()
        {
            // Inner joins with the grade and subject code tables supply the display names, so a
            // preparation row with no matching grade or subject is left out. The query is not
            // filtered by user.
            IList<Books> result = new List<Books>();
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                IDbConnection conn = idb.GetConnection();
                IDataReader reader = idb.ExecuteReader(conn, "SELECT b.*,g.ct as GradeName,s.ct as SubjectName FROM  Sys_BookPrepare b  join ZD_Grade g ON b.GradeID=g.dm join ZD_Subject s on s.dm=b.SubjectID");
                while (reader.Read())
                {
                    Books b = new Books();
                    b.GradeID = ReaderUtil.GetInt(reader, "GradeID");
                    b.GradeName = ReaderUtil.GetString(reader, "GradeName");
                    b.SubjectID = ReaderUtil.GetInt(reader, "SubjectID");
                    b.SubjectName = ReaderUtil.GetString(reader, "SubjectName");
                    b.BookVersion = ReaderUtil.GetString(reader, "BookVersion");
                    result.Add(b);
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                // Errors are logged at Error level and the rows read so far are returned.
                logger.Error("-get pre books--", ex);
            }
            return result;
        }
        /// <summary>
        /// Get all contents
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public static IList<BookContents> GetAllContents(string username)
        {
            // Returns the user's content items for all books in ShowOrder; ParentID on each item
            // is what links items into a tree, and on error an empty list is returned.
            IList<BookContents> contlist = new List<BookContents>();
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                IDbConnection conn = idb.GetConnection();
                IDataReader reader = idb.ExecuteReader(conn, "SELECT * FROM  Prirelin_BookContents WHERE UserName=@UserName Order by ShowOrder", username);
                while (reader.Read())
                {
                    BookContents content = new BookContents();
                    content.BookID = ReaderUtil.GetInt(reader, "BookID");
                    content.BCName = ReaderUtil.GetString(reader, "BCName");
                    content.BCID = ReaderUtil.GetInt(reader, "BCID");
                    content.ParentID = ReaderUtil.GetInt(reader, "ParentID");
                    contlist.Add(content);
                }
                reader.Close();
            }
            catch
            {
            }
            return contlist;
        }
        /// <summary>
        /// Same mapping as GetAllContents, narrowed to one book; bookid is passed as a string
        /// parameter.
        /// </summary>
        public static IList<BookContents> GetBookContents(string username, string bookid)
        {
            IList<BookContents> contlist = new List<BookContents>();
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                IDbConnection conn = idb.GetConnection();
                IDataReader reader = idb.ExecuteReader(conn, "SELECT * FROM  Prirelin_BookContents WHERE UserName=@UserName and BookID=@BookID Order by ShowOrder", username,bookid);
                while (reader.Read())
                {
                    BookContents content = new BookContents();
                    content.BookID = ReaderUtil.GetInt(reader, "BookID");
                    content.BCName = ReaderUtil.GetString(reader, "BCName");
                    content.BCID = ReaderUtil.GetInt(reader, "BCID");
                    content.ParentID = ReaderUtil.GetInt(reader, "ParentID");
                    contlist.Add(content);
                }
                reader.Close();
            }
            catch
            {
            }
            return contlist;
        }
        /// <summary>
        /// for personal courseware
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public static IList<Courseware> GetAllCourse(string username)
        {
            // The join matches on both CID and user name, so a courseware linked to several
            // content nodes appears once per link, each time with a different BCID; rows are
            // sorted by courseware name.
            IList<Courseware> result = new List<Courseware>();
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                IDbConnection conn = idb.GetConnection();
                IDataReader reader = idb.ExecuteReader(conn, "SELECT c.CID,c.CName,c.Extension,bc.BCID FROM  Prirelin_Courseware c join Prirelin_BookCourseware bc on c.CID=bc.CID AND c.UserName=bc.UserName WHERE c.UserName=@UserName Order by c.CName", username);
                while (reader.Read())
                {
                    Courseware course = new Courseware();
                    course.CID = ReaderUtil.GetString(reader, "CID");
                    course.CName = ReaderUtil.GetString(reader, "CName");
                    course.BCID = ReaderUtil.GetInt(reader, "BCID");
                    course.Extension = ReaderUtil.GetString(reader, "Extension");
                    result.Add(course);
                }
                reader.Close();
            }
            catch
            { }
            return result;
        }
        /// <summary>
        /// Same mapping as GetAllCourse, narrowed through the link table to one book.
        /// </summary>
        public static IList<Courseware> GetCourses(string username, string bookid)
        {
            IList<Courseware> result = new List<Courseware>();
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                IDbConnection conn = idb.GetConnection();
                IDataReader reader = idb.ExecuteReader(conn, "SELECT c.CID,c.CName,c.Extension,bc.BCID FROM  Prirelin_Courseware c join Prirelin_BookCourseware bc on c.CID=bc.CID AND c.UserName=bc.UserName WHERE bc.UserName=@UserName and bc.BookID = @BookID Order by c.CName", username,bookid);
                while (reader.Read())
                {
                    Courseware course = new Courseware();
                    course.CID = ReaderUtil.GetString(reader, "CID");
                    course.CName = ReaderUtil.GetString(reader, "CName");
                    course.BCID = ReaderUtil.GetInt(reader, "BCID");
                    course.Extension = ReaderUtil.GetString(reader, "Extension");
                    result.Add(course);
                }
                reader.Close();
            }
            catch
            { }
            return result;
        }
        /// <summary>
        /// for choose book
        /// </summary>
        /// <param name="uname"></param>
        /// <param name="upwd"></param>
        /// <param name="localcode"></param>
        /// <param name="sn"></param>
        /// <param name="querys">gradeid,subjectid</param>
        /// <returns></returns>
        public static List<Books> GetBooksFromNet(String uname, String upwd ,String localcode, String sn,String[] querys)
        {
            // Stays null when the service returns no rows or fails before the loop; callers need
            // to tell null apart from an empty list.
            List<Books> result = null;
            // Keeps the name as given, because uname is overwritten with its encrypted form below
            // and the local lookup needs the name unchanged.
            string localName = uname;
            try
            {
                sn = NetworkUtil.EncryptDES(sn, "CHANGEME");
                uname = NetworkUtil.EncryptDES(uname, "CHANGEME");
                localcode = NetworkUtil.EncryptDES(localcode, "CHANGEME");
                // The service expects the identity array in the order serial, local code, user
                // name, password; querys carries grade id and subject id.
                string[] idata = new string[] { sn, localcode, uname, upwd};
                Prirelin.EldaRo.Controls.PrirelinUpdateWS.CUpdateService webs = new Prirelin.EldaRo.Controls.PrirelinUpdateWS.CUpdateService();
                string[][] data = webs.GetBooks(idata, querys);
                if (data!=null && data.Length>0)
                {
                    // The cast succeeds because GetBookList builds a List<Books>, and the concrete
                    // type is needed for Find.
                    List<Books> localBooks = (List<Books>)GetBookList(localName);
                    result = new List<Books>();
                    for (int i=0;i<data.Length;i++)
                    {
                        string[] item = data[i];
                        // A non-numeric id throws here and ends the loop; since result was already
                        // created, the books mapped before that row are still returned, for
                        // example the first two when the third row is bad.
                        int bookid = Convert.ToInt32(item[1]);
                        Books hit = localBooks.Find(tb => tb.BookID == bookid);
                        ////[0]Author,[1]BookID,[2]BookName,[3]BookVersion,[4]Price,[5]Remark 
                        Books res = new Books();
                        res.Author = item[0];
                        res.BookID = bookid;
                        res.BookName = item[2];
                        res.VName = item[3];
                        res.Price = decimal.Parse(item[4]);
                        res.Remark = item[5];
                        // Columns 6 (size) and 7 (version) are optional; a short row or an empty
                        // string leaves the defaults in place.
                        if (item.Length>6 && item[6]!="")
                        {
                            res.Size = item[6];
                        }
                        if (item.Length > 7 && item[7]!="")
                        {
                            res.BookVersion = item[7];
                        }
                        // Books not present locally get PublicType 1; a local copy overrides it
                        // with the stored value and sets LocalExist.
                        res.PublicType = 1;
                        if (hit != null)
                        {
                            res.LocalExist = true;
                            res.PublicType = hit.PublicType;
                        }
                        result.Add(res);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
            return result;
        }
        /// <summary>
        /// For courseware
        /// </summary>
        /// <param name="ccode"></param>
        /// <param name="username"></param>
        /// <returns></returns>
        public static IList<CoursewareFile> GetCourseRelFiles(String ccode, String username)
        {
            // Returns the file rows of one courseware for one user, or an empty list on error.
            IList<CoursewareFile> cflist = new List<CoursewareFile>();
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                IDbConnection conn = idb.GetConnection();
                IDataReader reader = idb.ExecuteReader(conn, "SELECT * FROM  Prirelin_CoursewareFiles WHERE CID=@CID AND UserName=@UserName", ccode, username);
                while (reader.Read())
                {
                    CoursewareFile cs = new CoursewareFile();
                    cs.ItemID = ReaderUtil.GetString(reader, "ItemID");
                    cs.FileName = ReaderUtil.GetString(reader, "FileName");
                    cs.FilePath = ReaderUtil.GetString(reader, "FilePath");
                    cflist.Add(cs);
                }
                reader.Close();
            }
            catch
            { }
            return cflist;
        }
        /// <summary>
        /// Check whether the local courseware has content
        /// </summary>
        /// <param name="ccode"></param>
        /// <returns></returns>
        public static Boolean CheckCourseIsLocal(String ccode,String username)
        {
            //If Has Content,IsLocal=true
            bool islocal = true;
            // islocal starts true, so a missing row or a query error both report the course as
            // local; only an existing row with null CContent reports false.
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                IDbConnection conn = idb.GetConnection();
                IDataReader reader = idb.ExecuteReader(conn, "SELECT CID FROM Prirelin_Courseware where CID=@CID AND CContent is null AND UserName=@UserName", ccode, username);
                if (reader.Read())
                {
                    islocal = false;
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                logger.Debug(ex.Message);
            }
            return islocal;
        }
        /// <summary>
        /// When the courseware has no stored content it sets IsLocal false and returns true,
        /// leaving the caller to fetch it elsewhere. Otherwise it sets IsLocal and FilePath and
        /// makes sure the file exists in temp_path, writing the blob out when needed. It returns
        /// false when the path would leave temp_path or when reading the blob fails.
        /// </summary>
        public static Boolean GetCourseFile(Courseware c, String temp_path, String username)
        {
            //First:Check Is the course file exist on local
            Boolean bl = false;
            //If has no content in database,read from the net.For the free public book
            if (!CheckCourseIsLocal(c.CID, username))
            {
                c.IsLocal = false;
                return true;
            }
            string rfid = c.CID;
            // The name is CID followed directly by Extension, so Extension must carry its own dot:
            // temp "C:\t", CID "abc", extension ".ppt" gives "C:\t\abc.ppt".
            string fpath = temp_path + "\\" + rfid+c.Extension;
            // Rejects a CID or extension that resolves outside temp_path, for example one
            // containing "..\" segments.
            if (!IsInsideFolder(temp_path, fpath))
            {
                logger.Error("--courseware path outside temp folder--" + fpath);
                return bl;
            }
            // Both fields are set before the file work, so they stay set even when writing the
            // file fails and the method returns false.
            c.IsLocal = true;
            c.FilePath = fpath;
            // An existing file is reused as is, without comparing it with the database content.
            if (File.Exists(fpath))
            {
                return true;
            }
            else//prirelin file 
            {
                byte[] data = null;
                IDbHelper idb = DbFactory.CreateHelper();
                try
                {
                    IDbConnection conn = idb.GetConnection();
                    IDataReader reader = idb.ExecuteReader(conn, "SELECT CContent FROM  Prirelin_Courseware where CID=@CID AND UserName=@UserName", c.CID, username);
                    if (reader.Read())
                    {
                        data = ReaderUtil.GetBytes(reader, "CContent");
                    }
                    reader.Close();
                    // A null or empty blob writes no file but still counts as success below.
                    if (data != null&&data.Length>0)
                    {
                        // FileMode.Create overwrites any file that appeared at this path after the
                        // Exists check.
                        using (FileStream fs = new FileStream(fpath, FileMode.Create, FileAccess.Write))
                        {
                            fs.Write(data, 0, data.Length);
                        }
                    }
                    bl = true;
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message);
                }
            }
            return bl;
        }
        /// <summary>
        /// Save the courseware content to the local db
        /// </summary>
        /// <param name="data"></param>
        /// <param name="courseid"></param>
        /// <returns></returns>
        public static Boolean UpdateCourseFile(byte[] data, string courseid)
        {
            // The update matches on CID alone, so every user's row with that CID receives the
            // content; the result is true when at least one row changed.
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                IDbConnection conn = idb.GetConnection();
                IDbCommand cmd = idb.CreateCommand(conn, "update Prirelin_Courseware set CContent=@CContent where CID=@CID", data, courseid);
                int r = idb.ExecuteNonQuery(cmd);
                if (r > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                logger.Debug(ex.Message);
            }
            return false;
        }
        #region 用户个人教案
        #region Add
        /// <summary>
        /// Add new teaching
        /// </summary>
        /// <returns></returns>
        public static Teaching AddNewTeaching(string uname)
        {
            // Stays null when the insert fails or changes no rows.
            Teaching ts = null;
            try
            {
                // A fresh GUID-based code identifies the plan; the name starts as a fixed default
                // that the user renames later through RenameTeach.
                String tcode = GenerateCode();
                String tname = "新建教案";
                IDbHelper idb = DbFactory.CreateHelper();
                IDbConnection conn = idb.GetConnection();
                object[] data = new object[] { tcode, tname,uname};
                // The values are listed in the same order as the placeholders in the statement.
                IDbCommand cmd = idb.CreateCommand(conn, "INSERT INTO User_Teaching (TeachCode,TeachName,UserName) VALUES(@TeachCode,@TeachName,@UserName)", data);
                if (idb.ExecuteNonQuery(cmd) > 0)
                {
                    ts = new Teaching();
                    ts.TeachCode = tcode;
                    ts.TeachName = tname;
                    ts.UserName = uname;
                }
            }
            catch (Exception ex)
            {
                logger.Debug("--add new teaching--",ex);
            }
            return ts;
        }
        /// <summary>
        /// Add new teach-content
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static TeachContent AddNewTContent(TeachContent t)
        {
            // t is the parent node: the new item takes t.ConCode as its ParentCode and inherits
            // the parent's TeachCode and UserName.
            TeachContent tc = null;
            try
            {
                String code = GenerateCode();
                String name = "新建目录";
                IDbHelper idb = DbFactory.CreateHelper();
                IDbConnection conn = idb.GetConnection();
                object[] data = new object[] { code, t.ConCode, t.TeachCode, name, t.UserName};
                IDbCommand cmd = idb.CreateCommand(conn, "INSERT INTO User_TeachContents (ConCode,ParentCode,TeachCode,ConName,UserName) VALUES(@ConCode,@ParentCode,@TeachCode,@ConName,@UserName)", data);
                if (idb.ExecuteNonQuery(cmd) > 0)
                {
                    tc = new TeachContent();
                    tc.ConCode = code;
                    tc.ConName = name;
                    tc.ParentCode = t.ConCode;
                    tc.TeachCode = t.TeachCode;
                    tc.UserName = t.UserName;
                }
            }
            catch (Exception ex)
            {
                logger.Debug("--add new teach con--",ex);
            }
            return tc;
        }
        #endregion
        #region Rename
        /// <summary>
        /// Rename teaching
        /// </summary>
        /// <param name="code"></param>
        /// <param name="newname"></param>
        /// <returns></returns>
        public static bool RenameTeach(String code, String newname)
        {
            // Matches on the code only, without the user name; the result is true when at least
            // one row was renamed, and errors return false.
            bool b = false;
            try
            {
                IDbHelper idb = DbFactory.CreateHelper();
                IDbConnection conn = idb.GetConnection();
                object[] data = new object[] { newname, code};
                IDbCommand cmd = idb.CreateCommand(conn, "UPDATE User_Teaching SET TeachName=@TeachName WHERE TeachCode=@TeachCode", data);
                if (idb.ExecuteNonQuery(cmd) > 0)
                {
                    b = true;
                }
            }
            catch (Exception ex)
            {
                logger.Debug("--rename teach --",ex);
            }
            return b;
        }
        /// <summary>
        /// Same rename pattern as RenameTeach, applied to a content item by ConCode.
        /// </summary>
        public static bool RenameTeachCont(String code,String newname)
        {
            bool b = false;
            try
            {
                IDbHelper idb = DbFactory.CreateHelper();
                IDbConnection conn = idb.GetConnection();
                object[] data = new object[] { newname, code };
                IDbCommand cmd = idb.CreateCommand(conn, "UPDATE User_TeachContents SET ConName = @ConName WHERE ConCode=@ConCode", data);
                if (idb.ExecuteNonQuery(cmd) > 0)
                {
                    b = true;
                }
            }
            catch (Exception ex)
            {
                logger.Debug("--rename teach con--", ex);
            }
            return b;
        }
        /// <summary>
        /// Same rename pattern as RenameTeach, applied to a personal courseware by CCode.
        /// </summary>
        public static bool RenameTeachCourse(String code, String newname)
        {
            bool b = false;
            try
            {
                IDbHelper idb = DbFactory.CreateHelper();
                IDbConnection conn = idb.GetConnection();
                object[] data = new object[] { newname, code };
                IDbCommand cmd = idb.CreateCommand(conn, "UPDATE User_TeachCourse SET CName = @CName WHERE CCode=@CCode", data);
                if (idb.ExecuteNonQuery(cmd) > 0)
                {
                    b = true;
                }
            }
            catch (Exception ex)
            {
                logger.Debug("--rename teach course--", ex);
            }
            return b;
        }
        #endregion
        #region courseware
        /// <summary>
        /// Add new personal courseware
        /// </summary>
        /// <param name="tname"></param>
        /// <param name="ext"></param>
        /// <param name="uname"></param>
        /// <returns></returns>
        public static TeachCourse AddNewCourse(string tname, string ext, string uname,string FilePath)
        {
            // Stays null on failure. The FilePath argument is stored in the ConCode column and
            // TeachCode is an empty string, and the returned object mirrors those values.
            TeachCourse tc = null;
            IDbHelper idb = DbFactory.CreateHelper();
            string ccode = GenerateCode();
            try
            {
                IDbHelper cidc = DbFactory.CreateHelper();
                IDbConnection conn = cidc.GetConnection();
                // Value order matches the placeholders: code, name, path, empty teach code, user,
                // extension.
                object[] data = new object[] { ccode,tname, FilePath, "", uname, ext};
                IDbCommand cmd = cidc.CreateCommand(conn, "INSERT INTO User_TeachCourse(CCode,CName, ConCode,TeachCode,UserName,Extension) VALUES(@CCode,@CName, @ConCode,@TeachCode,@UserName,@Extension)", data);
                if (cidc.ExecuteNonQuery(cmd) > 0)
                {
                    tc = new TeachCourse();
                    tc.CCode = ccode;
                    tc.CName = tname;
                    tc.ConCode = FilePath;
                    tc.TeachCode = "";
                    tc.UserName = uname;
                    tc.Extension = ext;
                }
            }
            catch (Exception ex)
            {
                logger.Debug("--new course--", ex);
            }
            return tc;
        }
        #endregion
        #region Get
        /// <summary>
        /// Get all the teaching
        /// </summary>
        /// <returns></returns>
        public static IList<Teaching> GetTeachingList(string uname)
        {
            // Returns the user's lesson plans, or an empty list on error.
            IList<Teaching> teachlist = new List<Teaching>();
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                IDbConnection conn = idb.GetConnection();
                IDataReader reader = idb.ExecuteReader(conn, "SELECT * FROM  User_Teaching where username=@username",uname);
                while (reader.Read())
                {
                    Teaching t = new Teaching();
                    t.TeachCode = ReaderUtil.GetString(reader, "TeachCode");
                    t.TeachName = ReaderUtil.GetString(reader, "TeachName");
                    t.UserName = ReaderUtil.GetString(reader, "UserName");
                    teachlist.Add(t);
                }
                reader.Close();
            }
            catch
            {
            }
            return teachlist;
        }
        /// <summary>
        /// Get all teaching-content
        /// </summary>
        /// <returns></returns>
        public static IList<TeachContent> GetTeachContList(string uname)
        {
            // Returns the content items of all the user's plans; ParentCode and TeachCode let a
            // caller rebuild each plan's tree.
            IList<TeachContent> contlist = new List<TeachContent>();
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                IDbConnection conn = idb.GetConnection();
                IDataReader reader = idb.ExecuteReader(conn, "SELECT * FROM  User_TeachContents where username=@username", uname);
                while (reader.Read())
                {
                    TeachContent t = new TeachContent();
                    t.ConCode = ReaderUtil.GetString(reader, "ConCode");
                    t.ConName = ReaderUtil.GetString(reader, "ConName");
                    t.TeachCode = ReaderUtil.GetString(reader, "TeachCode");
                    t.UserName = ReaderUtil.GetString(reader, "UserName");
                    t.ParentCode = ReaderUtil.GetString(reader, "ParentCode");
                    contlist.Add(t);
                }
                reader.Close();
            }
            catch
            {
            }
            return contlist;
        }
        /// <summary>
        /// Get all teaching-course
        /// </summary>
        /// <returns></returns>
        public static IList<TeachCourse> GetTeachCourseList(string uname)
        {
            // Returns all of the user's personal courseware rows, with the extension stored beside
            // each one.
            IList<TeachCourse> contlist = new List<TeachCourse>();
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                IDbConnection conn = idb.GetConnection();
                IDataReader reader = idb.ExecuteReader(conn, "SELECT * FROM  User_TeachCourse where username=@username", uname);
                while (reader.Read())
                {
                    TeachCourse t = new TeachCourse();
                    t.CCode = ReaderUtil.GetString(reader, "CCode");
                    t.CName = ReaderUtil.GetString(reader, "CName");
                    t.ConCode = ReaderUtil.GetString(reader, "ConCode");
                    t.TeachCode = ReaderUtil.GetString(reader, "TeachCode");
                    t.UserName = ReaderUtil.GetString(reader, "UserName");
                    t.Extension = ReaderUtil.GetString(reader, "Extension");
                    contlist.Add(t);
                }
                reader.Close();
            }
            catch
            {
            }
            return contlist;
        }
        #endregion
        #region Delete
        /// <summary>
        /// Deletes one personal courseware and, when the user's ACTION_SYNC habit is truthy, queues
        /// a DELETE sync record, both in one transaction. A habit value that Convert.ToBoolean
        /// cannot convert throws, which also rolls back the delete.
        /// </summary>
        public static bool DeleteTeachCourse(string code, string uname)
        {
            bool b = false;
            IDbHelper idb = DbFactory.CreateHelper();
            using(IDbConnection conn = idb.GetConnection())
            {
                IDbTransaction tran = null;
                try
                {
                    // The connection is opened explicitly because BeginTransaction needs an open
                    // connection.
                    conn.Open();
                    tran = conn.BeginTransaction();
                    idb.ExecuteNonQuery(tran, "DELETE FROM User_TeachCourse WHERE CCode=@CCode AND UserName=@UserName", code, uname);
                    Object obj = idb.ExecuteScalar(tran, "SELECT HValue FROM User_UseHabit WHERE HType=@HType AND UserName=@UserName", UserHabit.HabitType.ACTION_SYNC, uname);
                    if (obj != null && obj != DBNull.Value && Convert.ToBoolean(obj))
                    {
                        object[] ob = new object[] { code, UserSyncData.DataTypes.TCOURSE, UserSyncData.SyncTypes.DELETE, uname };
                        idb.ExecuteNonQuery(tran, "INSERT INTO User_SyncData (DataCode,DataType,SyncType,UserName) VALUES (@DataCode,@DataType,@SyncType,@UserName)", ob);
                    }
                    tran.Commit();
                    b = true;
                }
                catch (Exception ex)
                {
                    logger.Debug("--delete teach course--", ex);
                    // tran is still null when Open or BeginTransaction threw, and then there is
                    // nothing to roll back.
                    if (tran != null)
                    {
                        tran.Rollback();
                    }
                }
                finally
                {
                    conn.Close();
                }
            }            
            return b;
        }
        /// <summary>
        /// Follows the same transaction-and-sync pattern as DeleteTeachCourse for one content item,
        /// recording its type as TCONTENT.
        /// </summary>
        public static bool DeleteTeachCont(string code, string uname)
        {
            bool b = false;
            IDbHelper idb = DbFactory.CreateHelper();
            using(IDbConnection conn = idb.GetConnection())
            {
                IDbTransaction tran = null;
                try
                {
                    conn.Open();
                    tran= conn.BeginTransaction();
                    idb.ExecuteNonQuery(tran, "DELETE FROM User_TeachContents WHERE ConCode=@ConCode AND UserName=@UserName", code, uname);
                    Object obj = idb.ExecuteScalar(tran, "SELECT HValue FROM User_UseHabit WHERE HType=@HType AND UserName=@UserName", UserHabit.HabitType.ACTION_SYNC, uname);
                    if (obj != null && obj != DBNull.Value && Convert.ToBoolean(obj))
                    {
                        object[] ob = new object[] { code, UserSyncData.DataTypes.TCONTENT, UserSyncData.SyncTypes.DELETE, uname };
                        idb.ExecuteNonQuery(tran, "INSERT INTO User_SyncData (DataCode,DataType,SyncType,UserName) VALUES (@DataCode,@DataType,@SyncType,@UserName)", ob);
                    }
                    tran.Commit();
                    b = true;
                }
                catch (Exception ex)
                {
                    logger.Debug("--delete teach content--", ex);
                    if (tran != null)
                    {
                        tran.Rollback();
                    }
                }
                finally
                {
                    conn.Close();
                }
            }            
            return b;
        }
        /// <summary>
        /// Deletes a plan together with its content items and personal courseware by TeachCode,
        /// then queues one TEACHING sync record when sync is on; all of it commits or rolls back
        /// together.
        /// </summary>
        public static bool DeleteTeaching(string code, string uname)
        {
            bool b = false;
            IDbHelper idb = DbFactory.CreateHelper();
            using(IDbConnection conn = idb.GetConnection())
            {
                IDbTransaction tran = null;
                try
                {
                    conn.Open();
                    tran=conn.BeginTransaction();
                    idb.ExecuteNonQuery(tran, "DELETE FROM User_Teaching WHERE TeachCode=@TeachCode AND UserName=@UserName", code, uname);
                    idb.ExecuteNonQuery(tran, "DELETE FROM User_TeachContents WHERE TeachCode=@TeachCode AND UserName=@UserName", code, uname);
                    idb.ExecuteNonQuery(tran, "DELETE FROM User_TeachCourse WHERE TeachCode=@TeachCode AND UserName=@UserName", code, uname);
                    Object obj = idb.ExecuteScalar(tran, "SELECT HValue FROM User_UseHabit WHERE HType=@HType AND UserName=@UserName", UserHabit.HabitType.ACTION_SYNC, uname);
                    if (obj != null && obj != DBNull.Value && Convert.ToBoolean(obj))
                    {
                        object[] ob = new object[] { code, UserSyncData.DataTypes.TEACHING, UserSyncData.SyncTypes.DELETE, uname };
                        idb.ExecuteNonQuery(tran, "INSERT INTO User_SyncData (DataCode,DataType,SyncType,UserName) VALUES (@DataCode,@DataType,@SyncType,@UserName)", ob);
                    }
                    tran.Commit();
                    b = true;
                }
                catch (Exception ex)
                {
                    logger.Debug("--delete teach --", ex);
                    if (tran != null)
                    {
                        tran.Rollback();
                    }
                }
                finally
                {
                    conn.Close();
                }
            }            
            return b;
        }
        #endregion
        #region non crud
        /// <summary>
        /// Returns the user's courseware with that code, built from the first matching row, or null
        /// when there is none or an error occurs.
        /// </summary>
        public static TeachCourse GetTeachCourse(string uname, string ccode)
        {
            TeachCourse tc = null;
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                IDbConnection conn = idb.GetConnection();
                IDataReader reader = idb.ExecuteReader(conn, "SELECT * FROM  User_TeachCourse where username=@username and CCode=@CCode", uname, ccode);
                if (reader.Read())
                {
                    tc = new TeachCourse();
                    tc.CCode = ReaderUtil.GetString(reader, "CCode");
                    tc.CName = ReaderUtil.GetString(reader, "CName");
                    tc.ConCode = ReaderUtil.GetString(reader, "ConCode");
                    tc.TeachCode = ReaderUtil.GetString(reader, "TeachCode");
                    tc.UserName = ReaderUtil.GetString(reader, "UserName");
                    tc.Extension = ReaderUtil.GetString(reader, "Extension");
                }
                reader.Close();
            }
            catch
            {
            }
            return tc;
        }
        #endregion
        /// <summary>
        /// Normalizes both paths to full form and checks that path lies strictly below basePath.
        /// For example, base "C:\t" becomes "C:\t\", and "C:\t\..\x.ppt" resolves to "C:\x.ppt" and
        /// is rejected.
        /// </summary>
        private static bool IsInsideFolder(string basePath, string path)
        {
            try
            {
                // Appending a separator before resolving means "C:\temp2\a" cannot pass as lying
                // inside "C:\temp".
                string baseFull = Path.GetFullPath((basePath + "\\").Replace('\\', Path.DirectorySeparatorChar));
                if (!baseFull.EndsWith("\\") && !baseFull.EndsWith("/"))
                {
                    baseFull += Path.DirectorySeparatorChar;
                }
                string full = Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar));
                // The length test rejects the folder itself, and the prefix test ignores case;
                // malformed paths throw and return false.
                return full.Length > baseFull.Length && full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception ex)
            {
                logger.Debug(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Format "N" gives 32 hex digits with no separators.
        /// </summary>
        private static String GenerateCode()
        {
            string code = Guid.NewGuid().ToString("N");//urlencoding 不能有横杠
            return code;
        }
        #endregion
        #region 书签相关
        #region Add
        /// <summary>
        /// Inserts the bookmark, then takes the user's highest MarkID as the new mark's id and
        /// writes it back into bm. The result is true only when both steps succeed; for example,
        /// with existing ids 3 and 7 the new row's id is read as the new maximum.
        /// </summary>
        public static bool AddNewBookMark(BookMark bm)
        {
            bool b = false;
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                IDbHelper ct = DbFactory.CreateHelper();
                IDbConnection conn = ct.GetConnection();
                object[] data = new object[] { bm.MarkKey, bm.MarkName, bm.MarkType, bm.ExtField, bm.Remark, bm.MarkTime, bm.UserName };
                IDbCommand cmd = ct.CreateCommand(conn, "INSERT INTO User_Bookmarks(MarkKey,MarkName,MarkType,ExtField,Remark,MarkTime,UserName) VALUES(@MarkKey,@MarkName,@MarkType,@ExtField,@Remark,@MarkTime,@UserName)", data);
                if (ct.ExecuteNonQuery(cmd) > 0)
                {
                    // Runs on the same connection as the insert, filtered to the same user.
                    object obj = idb.ExecuteScalar(conn, "SELECT max(MarkID) FROM User_Bookmarks WHERE UserName=@UserName", bm.UserName);
                    if (obj != DBNull.Value && obj!=null)
                    {
                        bm.MarkID = Convert.ToInt32(obj);
                        b=true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Debug("--new bookmark--", ex);
            }
            return b;
        }
        /// <summary>
        /// Maps every bookmark column for the user; errors are logged and the rows read so far are
        /// returned.
        /// </summary>
        public static IList<BookMark> GetBookMarks(string uname)
        {            
            IList<BookMark> bms = new List<BookMark>();
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                IDbConnection conn = idb.GetConnection();
                IDataReader reader = idb.ExecuteReader(conn, "SELECT * FROM  User_Bookmarks where Username=@username", uname);
                while (reader.Read())
                {
                    BookMark bm = new BookMark();
                    bm.MarkID = ReaderUtil.GetInt(reader, "MarkID");
                    bm.MarkName = ReaderUtil.GetString(reader, "MarkName");
                    bm.MarkKey = ReaderUtil.GetString(reader, "MarkKey");
                    bm.MarkType = ReaderUtil.GetInt(reader, "MarkType");
                    bm.MarkTime = ReaderUtil.GetDateTime(reader, "MarkTime");
                    bm.ExtField = ReaderUtil.GetString(reader, "ExtField");
                    bm.Remark = ReaderUtil.GetString(reader, "Remark");
                    bm.UserName = ReaderUtil.GetString(reader, "UserName");
                    bms.Add(bm);
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                logger.Debug("--get bookmark list--", ex);
            }
            return bms;
        }
        #endregion
        #region Delete
        /// <summary>
        /// Deletes only when both id and user name match; true when a row was removed, false on no
        /// match or any error.
        /// </summary>
        public static bool DeleteBookMark(int markid,string uname)
        {
            bool b = false;
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                IDbConnection conn = idb.GetConnection();
                IDbCommand cmd = idb.CreateCommand(conn, "DELETE FROM User_Bookmarks where MarkID=@MarkID AND Username=@username", markid,uname);
                int iret = idb.ExecuteNonQuery(cmd);
                if (iret > 0)
                {
                    b = true;
                }
            }
            catch
            {
            }
            return b;
        }
        #endregion
        #endregion
        #region courseware index for quickly start
        /// <summary>
        /// INDEX for courseware reader
        /// </summary>
        /// <returns></returns>
        public static Boolean CreateIndexForCourseware()
        {
            // Creates three indexes in turn, matching the user/book and CID filters used by the
            // content and courseware queries. If the first index already exists, SQLite raises an
            // error, the later ones are not attempted, and the method returns false.
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                IDbConnection conn = idb.GetConnection();
                IDbCommand cmd = idb.CreateCommand(conn, "create index pk_bcc_query1 on Prirelin_BookContents(UserName,BookID)");
                idb.ExecuteNonQuery(cmd);
                cmd = idb.CreateCommand(conn, "create index pk_bc_query1 on Prirelin_BookCourseware(CID,UserName,BookID)");
                idb.ExecuteNonQuery(cmd);
                cmd = idb.CreateCommand(conn, "create index pk_c_query1 on Prirelin_Courseware(CID,UserName)");
                idb.ExecuteNonQuery(cmd);
                return true;
            }
            catch (Exception ex)
            {
                logger.Debug(ex.Message);
            }
            return false;
        }
        #endregion
        /// <summary>
        /// log4net logger shared by every method; the static initializer runs before the class is
        /// first used.
        /// </summary>
        static ILog logger = LogManager.GetLogger("TeachService");
    }
}
