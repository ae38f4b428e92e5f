-- The course's local database, made by SqliteHelper when its file does not exist yet.
create table FENVEVIO_Class (ClassId int, ClassName varchar(200), UpClass int, ClassIdStr varchar(200),
    ClassInfo text, ClassIntro text, AppMenu text, OrderNo int, ClassType varchar(50), IfMod int,
    Sign varchar(100), SN varchar(100), version varchar(50), AppControlFile varchar(200), UpdateTime varchar(50));

create table f_sys_param (sysparid varchar(50), sysorgcode int, sysparvalue varchar(200));
insert into f_sys_param (sysparid, sysorgcode, sysparvalue) values ('2006100315231005', 0, '');

create table FENVEVIO_Note (ID integer primary key autoincrement, UserId int, ResId int, AddTime varchar(50), Notes text);

create table JFT_Collection (ID integer primary key, UserId int, ResId int, AddTime varchar(50));

create table JFT_Exam (ID integer primary key, TyleID int, UpdateTime varchar(50), ExamName varchar(200), TotalProb int,
    OrderNo int, Content text, Time int, Goal int, Times int, Number varchar(50));

create table JFT_Record (ID integer primary key autoincrement, UserID int, ResID int, AddTime varchar(50), Totals int,
    ClassID int, Status int, Answer text, IfRight bit, SessionID int, ExamID varchar(50), Wrongs int, KnowID int);

create table JFT_Problem (ID integer primary key, ExamNumber varchar(50), UpdateTime varchar(50), ParentId int, Score real,
    Level int, ProblemTypeId int, Title text, ExamAnalysis text, OrderNo int, KnowId int, Answers text, UpId int,
    TypeName varchar(50), Options text, vid varchar(100), Attr text, StandardCalc text, Years varchar(50), ProFile text);

create table JFT_ExamLog (ID integer primary key autoincrement, ExamNumber varchar(50), Name varchar(200), ResIds text,
    IsSubmit bit, Answers text, Score real, TotalGoal real, ElapsedTime varchar(50), AddTime varchar(50));

create table Jft_UpdateRecorder (UId integer primary key, TableName varchar(100), OrderNo int, UpdateTime varchar(50),
    Enabled bit, ContentType int, Name varchar(200));
