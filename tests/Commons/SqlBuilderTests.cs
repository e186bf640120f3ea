/*
 * Checks the exact SQL text and parameter maps that the DbUtils command builders produce.
 * SelectCommand covers queries, joins, paging and counts; SqlCommand covers insert, update and
 * delete from one set of fields; InsertCommand and UpdateCommand are checked on their own. Each
 * test makes its calls in sequence and compares whole strings, so clause order, spacing and
 * parameter names are all pinned. Several tests also expect reset to empty the parameters.
 */
using Taldanor.Commons.DbUtils;
using Taldanor.Commons.DbUtils.imp;
using Xunit;

namespace Prirelin.EldaRo.Tests.Commons
{
    public class SqlBuilderTests
    {
        [Fact]
        public void SelectBuildsJoinsWhereOrderAndGroupWithParameters()
        {
            SelectCommand s = new SelectCommand("Prirelin_Books");
            s.AddProperty("Prirelin_Books.BookName");
            s.AddProperty("g.ct");
            // The join gets the alias g, which is why the "g.ct" property and group name the
            // joined table, as the expected ON Prirelin_Books.GradeID = g.dm shows.
            s.AddTranslate("ZD_Grade", "GradeID", "dm", "g", TableJoinType.Inner);
            // Conditions are expected to be joined with AND in call order, each bound to a
            // parameter named @ plus the column.
            s.eq("UserName", "amy");
            s.ne("BookState", 0);
            s.ge("GradeID", 3);
            s.group("g.ct");
            s.order_desc("BookName");
            Assert.Equal("SELECT Prirelin_Books.BookName,g.ct FROM Prirelin_Books INNER JOIN ZD_Grade g ON Prirelin_Books.GradeID = g.dm"
                + " WHERE UserName = @UserName AND BookState <> @BookState AND GradeID >= @GradeID GROUP BY g.ct ORDER BY BookName DESC", s.GetCommand());
            // Parameters are keyed with the @ prefix and keep the value's type: the 3 passed to ge
            // must come back as an int.
            Assert.Equal("amy", s.Parameters["@UserName"]);
            Assert.Equal(3, s.Parameters["@GradeID"]);
        }

        [Fact]
        public void LikeInBetweenNullAndUserWhereConditions()
        {
            ISelectCommand s = new SelectCommand("t");
            // All three like forms render as "like @col", and the wildcard goes into the value
            // instead: %x%, y% and %z.
            s.like("a", "x");
            s.like_start("b", "y");
            s.like_end("c", "z");
            // An object array gives one numbered parameter per element (@d0, @d1), while a string
            // is expected in the SQL unchanged as a subquery.
            s.In("d", new object[] { 1, 2 });
            s.In("e", "select id from u");
            // between needs two parameters for one column, so the second one takes a 1 suffix: @f
            // and @f1.
            s.between("f", "1", "9");
            s.isNull("g");
            s.isNotNull("h");
            // User where text comes last and is wrapped in parentheses, so its OR cannot mix with
            // the AND conditions.
            s.SetUserWhere("k = 1 or k = 2");
            Assert.Equal("a like @a AND b like @b AND c like @c AND d in (@d0,@d1) AND e in (select id from u) AND f between @f and @f1"
                + " AND g is null AND h is not null AND (k = 1 or k = 2)", s.GetWhere());
            SqlParameters p = ((SelectCommand)s).Parameters;
            Assert.Equal("%x%", p["@a"]);
            Assert.Equal("y%", p["@b"]);
            Assert.Equal("%z", p["@c"]);
            Assert.Equal(2, p["@d1"]);
            Assert.Equal("9", p["@f1"]);
        }

        [Fact]
        public void PagingCountAndReset()
        {
            SelectCommand s = new SelectCommand("t");
            s.SetKey("id");
            s.SetPageSize(20);
            // Size 20 on page 3 gives OFFSET 40, that is 20 × (3 − 1), so page indexes are
            // expected to start at 1. With no order set, the key from SetKey orders the page.
            s.SetCurrentPageIndex(3);
            s.eq("x", 1);
            Assert.Equal("SELECT * FROM t WHERE x = @x ORDER BY id LIMIT 20 OFFSET 40", s.GetCommandByPage());
            s.order_asc("name");
            // Once order_asc is set, it is expected to win over the key passed here.
            Assert.Equal("SELECT * FROM t WHERE x = @x ORDER BY name ASC LIMIT 20 OFFSET 40", s.GetCommandByPage("id"));
            // The count drops ORDER BY. Once grouped, the query is expected to be wrapped as a
            // subquery aliased t, so that groups are counted rather than rows.
            Assert.Equal("SELECT count(*) FROM t WHERE x = @x", s.GetCountSql());
            s.group("x");
            Assert.Equal("SELECT count(*) FROM (SELECT * FROM t WHERE x = @x GROUP BY x) t", s.GetCountSql());
            s.reset();
            Assert.Equal("SELECT * FROM t", s.GetCommand());
            Assert.Empty(s.Parameters);
        }

        [Fact]
        public void SqlCommandBuildsInsertUpdateDeleteAndSkipsEmptyValues()
        {
            SqlCommand c = new SqlCommand();
            c.SetTable("User_Teaching");
            c.Add("TeachName", "plan");
            // With true, an empty string or null is skipped, so Remark and Extra appear in neither
            // INSERT nor UPDATE.
            c.Add("Remark", "", true);
            c.Add("Extra", null, true);
            // This where names a column that is also a set field, so it must get @TeachName1
            // instead of reusing @TeachName; GetDelete is expected to keep that name.
            c.AddWhere("TeachName", "old", SqlWhereType.EQ);
            c.AddWhere("Rank", 5, SqlWhereType.LT);
            Assert.Equal("INSERT INTO User_Teaching (TeachName) VALUES (@TeachName)", c.GetInsert());
            Assert.Equal("UPDATE User_Teaching SET TeachName = @TeachName WHERE TeachName = @TeachName1 AND Rank < @Rank", c.GetUpdate());
            Assert.Equal("DELETE FROM User_Teaching WHERE TeachName = @TeachName1 AND Rank < @Rank", c.GetDelete());
            Assert.Equal("old", c.Parameters["@TeachName1"]);
            c.reset();
            Assert.Empty(c.Parameters);
        }

        [Fact]
        public void InsertCommandTakesTableAndValues()
        {
            InsertCommand c = new InsertCommand("User_Bookmarks");
            c.Add("MarkName", "p1");
            c.Add("MarkType", 2);
            Assert.Equal("INSERT INTO User_Bookmarks (MarkName,MarkType) VALUES (@MarkName,@MarkType)", c.GetCommand());
            Assert.Equal(2, c.Parameters["@MarkType"]);
        }

        [Fact]
        public void UpdateCommandUsesKeyAndUserWhere()
        {
            UpdateCommand c = new UpdateCommand("User_TeachCourse");
            c.Add("CName", "new");
            // The key condition is expected first, with the AddWhere text ANDed after it in
            // parentheses.
            c.AddKey("CCode", "c1");
            c.AddWhere("UserName is not null");
            Assert.Equal("UPDATE User_TeachCourse SET CName = @CName WHERE CCode = @CCode AND (UserName is not null)", c.GetCommand());
            // After Reset there is no key, so the where is expected to be just the parenthesised
            // text with no leading AND.
            c.Reset();
            c.Add("CName", "x");
            c.AddWhere("1 = 1");
            Assert.Equal("UPDATE User_TeachCourse SET CName = @CName WHERE (1 = 1)", c.GetCommand());
        }
    }
}
