/*
 * Exercises the favourite, note and answer-record layers against each test's own database.
 * Favourites are keyed by ID and notes by resource ID. Answer records are read back joined to
 * problems, so the record tests load JFT_Problem rows through FENVEVIO_Problem before writing any
 * records.
 */
using System.Data;
using Xunit;

namespace SystemHelpLibrary.Tests
{
    public class FavouriteNoteRecordTests : TestDatabase
    {
        [Fact]
        public void FavouritesAreKeptUpdatedAndDeleted()
        {
            BLL.JFT_Collection bll = new BLL.JFT_Collection();
            Assert.True(bll.Insert(new Model.JFT_Collection { ID = 1, UserId = 7, ResId = 11, AddTime = "2026-12-01" }));
            Assert.True(bll.Insert(new Model.JFT_Collection { ID = 2, UserId = 7, ResId = 12, AddTime = "2026-12-02" }));
            Assert.True(bll.Exists("2"));
            Assert.False(bll.Exists("3"));
            Assert.Equal(2, bll.GetDataTable().Rows.Count);

            Assert.True(bll.update(new Model.JFT_Collection { ID = 2, UserId = 8, ResId = 13, AddTime = "2026-12-03" }));
            Assert.False(bll.update(new Model.JFT_Collection { ID = 3 }));
            Model.JFT_Collection model = bll.GetModel("2");
            Assert.Equal(new object[] { 2, 8, 13, "2026-12-03" }, new object[] { model.ID, model.UserId, model.ResId, model.AddTime });
            Assert.Null(bll.GetModel("3"));

            Assert.True(bll.Delete("1"));
            // A second delete of the same ID reports false, so Delete's result tells whether a row
            // was removed.
            Assert.False(bll.Delete("1"));
            Assert.False(bll.Exists("1"));
        }

        [Fact]
        public void NotesAreKeptByResourceId()
        {
            BLL.JFT_Note bll = new BLL.JFT_Note();
            Assert.True(bll.Insert(new Model.JFT_Note { UserId = 7, ResId = 11, AddTime = "2026-12-01", Notes = "first" }));
            Assert.True(bll.Insert(new Model.JFT_Note { UserId = 7, ResId = 13, AddTime = "2026-12-02", Notes = "second" }));
            // The notes were inserted without an ID; Exsits and GetModel take the resource ID as a
            // string.
            Assert.True(bll.Exsits("13"));
            Assert.False(bll.Exsits("12"));
            Assert.Null(bll.GetModel("12"));

            Model.JFT_Note note = bll.GetModel("13");
            Assert.Equal(new object[] { 7, 13, "2026-12-02", "second" }, new object[] { note.UserId, note.ResId, note.AddTime, note.Notes });
            note.Notes = "changed";
            Assert.True(bll.update(note));
            Assert.Equal("changed", bll.GetModel("13").Notes);

            // Out of 11, a blank entry, 12 and 13, only the resource IDs that have notes come
            // back, joined by commas without spaces.
            Assert.Equal("11,13", bll.GetIDByIDs("11, ,12,13"));
            // The FENVEVIO_Note data layer sees the notes written through BLL.JFT_Note, and after
            // the delete below only 13 is left.
            Assert.Equal("11,13", new DAL.FENVEVIO_Note().GetNoteIDs());
            Assert.True(bll.Delete("11"));
            Assert.Equal("13", new DAL.FENVEVIO_Note().GetNoteIDs());
        }

        [Fact]
        public void AnswerRecordsAreKeptAndReadWithTheirProblems()
        {
            // Problems 11 and 12 exist so that records on them can be joined; resource 99 below
            // has no problem row.
            new BLL.FENVEVIO_Problem().InsertToProblem(Problems((11, "A1", "One", 1), (12, "A1", "Two", 1)));
            DAL.JFT_Record dal = new DAL.JFT_Record();
            Assert.True(dal.InsertOneRecord(new Model.JFT_Record { UserId = 7, ResId = 11, AddTime = "2026-12-01", Totals = 1, ClassId = 12, Status = 1, Answer = "A", IfRight = false, SessionId = 3, ExamId = "A1", Wrongs = 1, KnowId = 1 }));
            Assert.True(dal.InsertOneRecord(new Model.JFT_Record { UserId = 7, ResId = 12, AddTime = "2026-12-01", Status = 3, Answer = "B", IfRight = true, ExamId = "A1" }));
            Assert.True(dal.InsertOneRecord(new Model.JFT_Record { UserId = 7, ResId = 99, Answer = "C", ExamId = "Z9" }));
            Assert.Equal(3, dal.GetRecordNum());

            // GetModel looks a record up by its resource ID, while Exists below takes the record's
            // own ID.
            Model.JFT_Record record = dal.GetModel("11");
            Assert.Equal(new object[] { 7, 11, "2026-12-01", 1, 12, 1, "A", false, 3, "A1", 1, 1 },
                new object[] { record.UserId, record.ResId, record.AddTime, record.Totals, record.ClassId, record.Status, record.Answer, record.IfRight, record.SessionId, record.ExamId, record.Wrongs, record.KnowId });
            Assert.True(dal.Exists(record.ID.ToString()));
            Assert.False(dal.Exists("42"));
            Assert.Null(dal.GetModel("42"));
            record.Answer = "D";
            record.IfRight = true;
            Assert.True(dal.UpdateOneRecord(record));
            record = dal.GetModelByIdAndExamNumber("11", "A1");
            Assert.Equal(new object[] { "D", true }, new object[] { record.Answer, record.IfRight });
            Assert.Null(dal.GetModelByIdAndExamNumber("11", "B1"));

            Assert.True(dal.ExistsByResidAndExamId("12", "A1"));
            Assert.False(dal.ExistsByResidAndExamId("12", "B1"));
            DataTable joined = dal.GetDataTable();
            // Only two rows come back because the record on resource 99 has no problem to join.
            // ExamNumber is a problem column, so reading it shows that the join happened.
            Assert.Equal(2, joined.Rows.Count);
            Assert.Equal("A1", joined.Rows[0]["ExamNumber"]);
            // Only resources with records come back, highest first: 12, then 11. Resource 13 has
            // no record and the blank entry is skipped.
            Assert.Equal("12,11", dal.GetIDByIDs("11, ,12,13"));
        }

        [Fact]
        public void WrongAnswersAreListedByExamNumberPrefix()
        {
            // Problem 2 has exam number A12, so the prefix A reaches both A1 and A12.
            new BLL.FENVEVIO_Problem().InsertToProblem(Problems((1, "A1", "One", 1), (2, "A12", "Two", 1), (3, "A1", "Three", 1), (4, "B1", "Four", 1), (5, "A1", "Five", 1)));
            DAL.JFT_Record dal = new DAL.JFT_Record();
            foreach (var (resId, status) in new[] { (1, 1), (2, 2), (3, 1), (4, 1), (5, 3) })
            {
                dal.InsertOneRecord(new Model.JFT_Record { ResId = resId, Status = status, ExamId = resId == 2 ? "A12" : resId == 4 ? "B1" : "A1" });
            }

            // Resources 1 to 4, with status 1 or 2, come back from highest to lowest; resource 5,
            // with status 3, is left out.
            Assert.Equal("4,3,2,1", dal.ErrorRecord());
            // The first element lists the matching resource IDs in ascending order and the second
            // the distinct exam numbers they belong to. A prefix with no match gives two empty
            // strings.
            Assert.Equal(new[] { "1,2,3", "A12,A1" }, dal.ErrorRecordByExamNumberType("A"));
            Assert.Equal(new[] { "4", "B1" }, dal.ErrorRecordByExamNumberType("B"));
            Assert.Equal(new[] { "", "" }, dal.ErrorRecordByExamNumberType("C"));
            // Unlike ErrorRecord, this returns all three A1 resources, including resource 5 with
            // status 3.
            Assert.Equal("1,3,5", dal.GetIDsByExamNameAndPids("A1"));
            Assert.Equal("", dal.GetIDsByExamNameAndPids("C1"));
        }
    }
}
