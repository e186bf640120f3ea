/*
 * Drives the teaching service from start to finish. Books are bought from the test server, their
 * downloaded packages are attached into the local database, and the books, contents, coursewares,
 * course files, lessons and bookmarks are read back. DataFixture.AttachBook wraps the mark-paid,
 * buy, download and attach steps. Every test starts on an empty database and temp folder, so a
 * test that needs a book attaches it first.
 */
using System;
using System.IO;
using System.Linq;
using Prirelin.EldaRo.DataBase;
using Prirelin.EldaRo.DBService;
using Xunit;

namespace Prirelin.EldaRo.Tests.Data
{
    public class TeachServiceTests : DataFixture
    {
        [Fact]
        public void AttachedBookIsListedWithContentsAndCoursewares()
        {
            // CheckInitBook is true on the fresh database and false after both books are attached,
            // as the later assertion shows.
            Assert.True(TeachService.CheckInitBook(Amy));
            Get("/test/markpaid?un=amy&book=201");
            string url;
            Assert.Equal(1, TeachService.BuyBook(Amy, AmyPwd, AmySN, LocalCode, "201", out url));
            // Book 201's package is only saved under the up_temp.{id}.zip name, without calling
            // AttachBookData. CheckUpdateFile picks it up from the temp folder, which is how 201
            // ends up listed beside 101.
            using (var wc = new System.Net.WebClient()) wc.DownloadFile(url, TempPath + "\\up_temp.201.zip");
            TeachService.CheckUpdateFile(TempPath, Amy);
            Assert.True(AttachBook(Amy, AmyPwd, AmySN, 101, TempPath));

            Assert.Equal(new[] { 101, 201 }, TeachService.GetBookList(Amy).Select(b => b.BookID).OrderBy(i => i));
            Assert.Empty(TeachService.GetBookList("tom"));
            var contents = TeachService.GetAllContents(Amy);
            Assert.Contains(contents, c => c.BCID == 1002 && c.ParentID == 1001 && c.BCName == "1 天地人");
            // Across both books there are seven coursewares; five belong to book 101, so the other
            // two come from 201.
            Assert.Equal(6, contents.Count);
            Assert.Equal(7, TeachService.GetAllCourse(Amy).Count);
            var courses = TeachService.GetCourses(Amy, "101");
            Assert.Equal(5, courses.Count);
            Assert.Contains(courses, c => c.CID == "c1011" && c.BCID == 1002 && c.Extension == ".doc");
            Assert.Single(TeachService.GetCourseRelFiles("c1015", Amy));
            Assert.False(TeachService.CheckInitBook(Amy));
            // Both attach paths consume their packages, so no files are left in the temp folder.
            Assert.Empty(Directory.GetFiles(TempPath));

            // attaching again replaces the book's rows rather than adding to them
            Assert.True(AttachBook(Amy, AmyPwd, AmySN, 101, TempPath));
            Assert.Equal(5, TeachService.GetCourses(Amy, "101").Count);
        }

        [Fact]
        public void SmallOrMissingPackageIsRefused()
        {
            // A missing file and a ten-byte file are both refused, and the undersized package is
            // deleted from the temp folder.
            Assert.False(TeachService.AttachBookData(TempPath + "\\none.zip", TempPath, "101", Amy));
            File.WriteAllBytes(TempPath + "\\up_temp.101.zip", new byte[10]);
            Assert.False(TeachService.AttachBookData(TempPath + "\\up_temp.101.zip", TempPath, "101", Amy));
            Assert.False(File.Exists(TempPath + "\\up_temp.101.zip"));
        }

        [Fact]
        public void CourseFileIsWrittenIntoTempFolderOnly()
        {
            Assert.True(AttachBook(Amy, AmyPwd, AmySN, 101, TempPath));
            Courseware c = TeachService.GetCourses(Amy, "101").First(x => x.CID == "c1011");
            // c1011 is written to TempPath as c1011.doc and marked local. c1012 also returns true,
            // but IsLocal stays false for it.
            Assert.True(TeachService.GetCourseFile(c, TempPath, Amy));
            Assert.True(c.IsLocal);
            Assert.StartsWith("《天地人》教学设计", File.ReadAllText(c.FilePath));
            Assert.True(new FileInfo(TempPath + "/c1011.doc").Exists);

            Courseware remote = TeachService.GetCourses(Amy, "101").First(x => x.CID == "c1012");
            Assert.True(TeachService.GetCourseFile(remote, TempPath, Amy));
            Assert.False(remote.IsLocal);

            // A CID with parent-directory steps would point outside TempPath. GetCourseFile
            // returns false for it and leaves FilePath null.
            Courseware outside = new Courseware { CID = "..\\..\\outside", Extension = ".doc" };
            Assert.False(TeachService.GetCourseFile(outside, TempPath, Amy));
            Assert.Null(outside.FilePath);
        }

        [Fact]
        public void BooksFromNetAreMarkedWhenLocal()
        {
            Assert.True(AttachBook(Amy, AmyPwd, AmySN, 101, TempPath));
            // With this filter array the test server lists two books, and only 101, attached
            // above, is flagged LocalExist. A wrong password gives null here, not an empty list.
            var books = TeachService.GetBooksFromNet(Amy, AmyPwd, LocalCode, AmySN, new[] { "1", "1", "" });
            Assert.Equal(2, books.Count);
            Books local = books.Single(b => b.BookID == 101);
            Assert.True(local.LocalExist);
            Assert.Equal("人教版", local.BookVersion);
            Assert.Equal(25.00m, local.Price);
            Assert.False(books.Single(b => b.BookID == 102).LocalExist);
            Assert.Null(TeachService.GetBooksFromNet(Amy, "wrong", LocalCode, AmySN, new[] { "1", "1", "" }));
        }

        [Fact]
        public void BookIsBoughtOnlyOncePaid()
        {
            string url;
            // Before the server marks book 301 paid, BuyBook returns 0 with a null URL. After
            // mark-paid it returns 1 and a package URL carrying an sn query.
            Assert.Equal(0, TeachService.BuyBook("tom", "5CAF72868C94F184650F43413092E82C", "SN-2002", LocalCode, "301", out url));
            Assert.Null(url);
            Get("/test/markpaid?un=tom&book=301");
            Assert.Equal(1, TeachService.BuyBook("tom", "5CAF72868C94F184650F43413092E82C", "SN-2002", LocalCode, "301", out url));
            Assert.StartsWith(Server + "/books/301.zip?sn=", url);
        }

        [Fact]
        public void LessonCourseIsAddedRenamedReadAndDeletedWithSyncRecord()
        {
            // The temp folder is empty in this test, so no file exists at the given path, yet the
            // lesson row is still created and can be renamed and read.
            TeachCourse tc = TeachService.AddNewCourse("教案：天地人", ".doc", Amy, TempPath + "\\c1011.doc");
            Assert.NotNull(tc);
            Assert.True(TeachService.RenameTeachCourse(tc.CCode, "我的教案"));
            TeachCourse read = TeachService.GetTeachCourse(Amy, tc.CCode);
            Assert.Equal("我的教案", read.CName);
            Assert.Equal(".doc", read.Extension);
            Assert.Single(TeachService.GetTeachCourseList(Amy));

            // With the ACTION_SYNC habit set to "True", deleting the lesson leaves a User_SyncData
            // row of DataType 2. With it set to "False", deleting the teaching adds no row, so the
            // table still holds one.
            SysService.AddUserHabit(new UserHabit { HType = UserHabit.HabitType.ACTION_SYNC, HValue = "True", UserName = Amy });
            Assert.True(TeachService.DeleteTeachCourse(tc.CCode, Amy));
            Assert.Null(TeachService.GetTeachCourse(Amy, tc.CCode));
            IDbHelper db = DbFactory.CreateHelper();
            Assert.Equal(2L, db.ExecuteScalar(db.GetConnection(), "SELECT DataType FROM User_SyncData WHERE DataCode=@DataCode", tc.CCode));

            Teaching t = TeachService.AddNewTeaching(Amy);
            SysService.AddUserHabit(new UserHabit { HType = UserHabit.HabitType.ACTION_SYNC, HValue = "False", UserName = Amy });
            Assert.True(TeachService.DeleteTeaching(t.TeachCode, Amy));
            Assert.Equal(1L, db.ExecuteScalar(db.GetConnection(), "SELECT count(*) FROM User_SyncData"));
        }

        [Fact]
        public void BookmarksAreAddedListedAndDeleted()
        {
            BookMark bm = new BookMark { MarkKey = "c_c1011", MarkName = "天地人", MarkType = 1, MarkTime = new DateTime(2026, 12, 1, 8, 30, 0), UserName = Amy };
            Assert.True(TeachService.AddNewBookMark(bm));
            // AddNewBookMark fills MarkID from the insert. DeleteBookMark refuses another user's
            // name for this mark and succeeds for the owner.
            Assert.True(bm.MarkID > 0);
            BookMark read = TeachService.GetBookMarks(Amy).Single();
            Assert.Equal("c_c1011", read.MarkKey);
            Assert.Equal(new DateTime(2026, 12, 1, 8, 30, 0), read.MarkTime);
            Assert.False(TeachService.DeleteBookMark(bm.MarkID, "tom"));
            Assert.True(TeachService.DeleteBookMark(bm.MarkID, Amy));
            Assert.Empty(TeachService.GetBookMarks(Amy));
        }
    }
}
