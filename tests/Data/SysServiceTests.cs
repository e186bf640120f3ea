/*
 * Exercises the system service against the local database and the test server: user habits stored
 * per type and user, the base-data sync, and the system message fetch. The base-data sync stores
 * the user and the prepared books, and returns the books that have newer packages. Each test
 * relies on DataFixture's constructor, which deletes the database file and creates an empty temp
 * folder.
 */
using System.Linq;
using Prirelin.EldaRo.DataBase;
using Prirelin.EldaRo.DBService;
using Xunit;

namespace Prirelin.EldaRo.Tests.Data
{
    public class SysServiceTests : DataFixture
    {
        [Fact]
        public void HabitIsSavedReplacedAndRead()
        {
            // The fresh database has no habit for this type and user. The two adds below then show
            // that a second value for the same type and user replaces the first, and other habit
            // types stay unset.
            Assert.Null(SysService.GetUserHabit(UserHabit.HabitType.MediaPath, Amy));
            SysService.AddUserHabit(new UserHabit { HType = UserHabit.HabitType.MediaPath, HValue = "/media/a", UserName = Amy });
            SysService.AddUserHabit(new UserHabit { HType = UserHabit.HabitType.MediaPath, HValue = "/media/b", UserName = Amy });
            Assert.Equal("/media/b", SysService.GetUserHabit(UserHabit.HabitType.MediaPath, Amy).HValue);
            Assert.Null(SysService.GetUserHabit(UserHabit.HabitType.DocTools, Amy));
        }

        [Fact]
        public void BaseDataStoresUserAndPreparedBooksAndOffersNewerPackages()
        {
            // Both books are seeded at content version 1, but only book 101 comes back from the
            // sync. Its ExtField holds the package URL on the test server; book 201 is not
            // offered.
            IDbHelper db = DbFactory.CreateHelper();
            db.ExecuteNonQuery(db.CreateCommand(db.GetConnection(), "INSERT INTO Prirelin_Books (BookID,BookName,CVersion,UserName) VALUES (@a,@b,@c,@d)", 101, "old", 1, Amy));
            db.ExecuteNonQuery(db.CreateCommand(db.GetConnection(), "INSERT INTO Prirelin_Books (BookID,BookName,CVersion,UserName) VALUES (@a,@b,@c,@d)", 201, "current", 1, Amy));
            Assert.Null(UserService.GetUserInfo(Amy));
            string[] result;
            var books = SysService.GetSysBaseData(LocalCode, AmySN, Amy, AmyPwd, TempPath, out result);
            Assert.Equal("1", result[0]);
            Books update = books.Single();
            Assert.Equal(101, update.BookID);
            Assert.StartsWith(Server + "/books/101.zip?", update.ExtField);

            ClientUser u = UserService.GetUserInfo(Amy);
            Assert.Equal("样本实验小学", u.SchoolName);
            Assert.Equal(AmySN, u.SN);
            Assert.Equal(AmyPwd, u.UserPwd);
            Assert.Equal(ClientUser.UserStatus.Formal, u.Status);
            Books pre = TeachService.GetBookPreList().Single();
            Assert.Equal("一年级", pre.GradeName);
            Assert.Equal("语文", pre.SubjectName);
            Assert.Equal("人教版", pre.BookVersion);

            // A wrong password gives an empty list and result code "0", where the good sign-in
            // above gave "1".
            Assert.Empty(SysService.GetSysBaseData(LocalCode, AmySN, Amy, "wrong", TempPath, out result));
            Assert.Equal("0", result[0]);
        }

        [Fact]
        public void SysMessagesComeFromTheServer()
        {
            SysMessage m = SysService.GetSysMessage(LocalCode, AmySN, Amy, AmyPwd).Single();
            Assert.Equal(SysMessage.EnumMModule.ALL, (SysMessage.EnumMModule)m.Module);
            Assert.Contains("维护", m.Msg);
            Assert.Empty(SysService.GetSysMessage(LocalCode, AmySN, Amy, "wrong"));
        }
    }
}
