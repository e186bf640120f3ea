-- The local database, created on first use.
CREATE TABLE Prirelin_Books (BookID INTEGER, BookNum TEXT, BookName TEXT, GradeID INTEGER, SubjectID INTEGER, Author TEXT, BookVersion TEXT, CVersion INTEGER, Remark TEXT, BookState INTEGER, Picture BLOB, PublicType INTEGER, UserName TEXT);
CREATE TABLE Prirelin_BookContents (BCID INTEGER, BookID INTEGER, ShowOrder INTEGER, ParentID INTEGER, BCName TEXT, UserName TEXT);
CREATE TABLE Prirelin_BookCourseware (ItemID TEXT, CID TEXT, BookID INTEGER, BCID INTEGER, ShowOrder INTEGER, UserName TEXT);
CREATE TABLE Prirelin_Courseware (CID TEXT, CName TEXT, CKind INTEGER, CTypeID INTEGER, CVersion INTEGER, CContent BLOB, Extension TEXT, UserName TEXT);
CREATE TABLE Prirelin_CoursewareFiles (ItemID TEXT, CID TEXT, FileName TEXT, FilePath TEXT, UserName TEXT);
CREATE TABLE Sys_BookPrepare (GradeID INTEGER, SubjectID INTEGER, BookVersion TEXT);
CREATE TABLE ZD_Grade (dm INTEGER PRIMARY KEY, ct TEXT);
CREATE TABLE ZD_Subject (dm INTEGER PRIMARY KEY, ct TEXT);
CREATE TABLE User_Info (UserName TEXT PRIMARY KEY, UserPwd TEXT, SchoolName TEXT, SN TEXT, Status INTEGER);
CREATE TABLE User_Teaching (TeachCode TEXT PRIMARY KEY, TeachName TEXT, UserName TEXT);
CREATE TABLE User_TeachContents (ConCode TEXT PRIMARY KEY, ParentCode TEXT, TeachCode TEXT, ConName TEXT, UserName TEXT);
CREATE TABLE User_TeachCourse (CCode TEXT PRIMARY KEY, CName TEXT, ConCode TEXT, TeachCode TEXT, UserName TEXT, Extension TEXT);
CREATE TABLE User_UseHabit (HType INTEGER, HValue TEXT, UserName TEXT, PRIMARY KEY (HType, UserName));
CREATE TABLE User_SyncData (DataCode TEXT, DataType INTEGER, SyncType INTEGER, UserName TEXT);
CREATE TABLE User_Bookmarks (MarkID INTEGER PRIMARY KEY AUTOINCREMENT, MarkKey TEXT, MarkName TEXT, MarkType INTEGER, ExtField TEXT, Remark TEXT, MarkTime DATETIME, UserName TEXT);
INSERT INTO ZD_Grade (dm, ct) VALUES (1, '一年级'), (2, '二年级'), (3, '三年级'), (4, '四年级'), (5, '五年级'), (6, '六年级'), (7, '七年级'), (8, '八年级'), (9, '九年级');
INSERT INTO ZD_Subject (dm, ct) VALUES (1, '语文'), (2, '数学'), (3, '英语'), (4, '物理'), (5, '化学'), (6, '生物'), (7, '历史'), (8, '地理'), (9, '政治');
