-- WorkPlatform's schema (T-SQL): the tables and columns that the DAL and the pages read and write.
CREATE TABLE T_PROJECT (
    PROJECTID int IDENTITY(1,1) PRIMARY KEY,
    PROJECTNAME nvarchar(100),
    Remark nvarchar(500)
);
CREATE TABLE USERS (
    ID int IDENTITY(1,1) PRIMARY KEY,
    ACCOUNT nvarchar(50),
    USERNAME nvarchar(50),
    EMAIL nvarchar(100),
    PROJECTID int
);
CREATE TABLE TT_BUGS (
    ID int IDENTITY(1,1) PRIMARY KEY,
    TITLE nvarchar(200),
    DESCRIPTION nvarchar(4000),
    BUG_STATE nvarchar(10),
    REMARK nvarchar(500),
    Reason nvarchar(500),
    FILL_DATE datetime,
    FILL_PERSON nvarchar(50),
    ASSIGNTO nvarchar(50),
    FIXEDBY nvarchar(50),
    ProjectID int
);
