/*
 * Tests the problem business layer. Rows go into JFT_Problem either one by one or as an
 * all-or-nothing batch, and rows can be pulled in from a second database file. Stored problems are
 * read back by ID, parent, keyword and exam number, and the ID lookups return comma-joined
 * strings.
 */
using System.Data;
using System.IO;
using Xunit;

namespace SystemHelpLibrary.Tests
{
    public class ProblemTests : TestDatabase
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets a fresh layer object
        /// alongside its fresh database.
        /// </summary>
        private readonly BLL.FENVEVIO_Problem bll = new BLL.FENVEVIO_Problem();

        [Fact]
        public void ProblemsComeInRowByRowInOneTransactionAndFromAnotherFile()
        {
            Assert.True(bll.InsertToProblem(Problems((1, "A1", "One", 1), (2, "A1", "Two", 1))));
            Assert.True(bll.FastInsertMany(Problems((3, "B1", "Three", 2), (4, "B1", "Four", 2))));
            // One row that can't go in keeps the whole batch out.
            Assert.False(bll.FastInsertMany(Problems((5, "B1", "Five", 2), (1, "B1", "Again", 2))));
            // The refused batch added nothing: problem 5 is not counted because ID 1 already
            // existed.
            Assert.Equal(4, bll.GetProblemNum());

            string local = SqliteHelper.DataFile;
            // Pointing DataFile at update.db writes problems 6 and 7 into a separate file.
            // Restoring it afterwards puts later calls back on the test's own database.
            SqliteHelper.DataFile = Path.Combine(Folder, "update.db");
            bll.FastInsertMany(Problems((6, "C1", "Six", 3), (7, "C1", "Seven", 3)));
            SqliteHelper.DataFile = local;

            Assert.Equal(2, bll.AttachData(Path.Combine(Folder, "update.db")));
            // The folder-and-name overload also reports two rows, yet the count stays at six, so
            // the repeat adds no copies.
            Assert.Equal(2, bll.AttachData(Folder, "update.db"));
            Assert.Equal(6, bll.GetProblemNum());
        }

        [Fact]
        public void ProblemsAreReadBackAndUpdated()
        {
            bll.InsertToProblem(Problems((1, "A1", "Cash flow", 1), (2, "A1", "Balance sheet", 1), (3, "B1", "Cash budget", 2)));

            Assert.Equal(3, bll.GetProblem("select * from JFT_Problem").Rows.Count);
            Assert.Equal("Balance sheet", bll.GetProblemById("2").Rows[0]["Title"]);
            // Both problems have UpId 1 because Problems sets UpId to ID modulo 2. IDs come back
            // as long, with 3 before 1, matching OrderNo -3 before -1.
            Assert.Equal(new object[] { 3L, 1L }, new[] { bll.GetProblemByUpId("1").Rows[0]["ID"], bll.GetProblemByUpId("1").Rows[1]["ID"] });
            Assert.Equal(new[] { 1, 3 }, bll.GetProblemByKeyWords("Cash").ConvertAll(p => p.Id));
            Assert.Empty(bll.GetProblemByKeyWords("Tax"));

            var exam = bll.GetProblemByExamNumber("A1");
            Assert.Equal(new[] { 2, 1 }, exam.ConvertAll(p => p.Id));
            // Score reads back as the float 2.5 that Problems stores for every row.
            Assert.Equal(new object[] { "A1", "Balance sheet", 2.5f, 1 }, new object[] { exam[0].ExamStrID, exam[0].Title, exam[0].Score, exam[0].KnowId });

            exam[0].Title = "Income statement";
            exam[0].ExamStrID = "B1";
            Assert.True(bll.updateProblem(exam[0]));
            // Changing ExamStrID moved problem 2 from A1 to B1.
            Assert.Equal(new[] { 1 }, bll.GetProblemByExamNumber("A1").ConvertAll(p => p.Id));
            Assert.Equal(new[] { 3, 2 }, bll.GetProblemByExamNumber("B1").ConvertAll(p => p.Id));
            Assert.Equal("Income statement", bll.GetProblemById("2").Rows[0]["Title"]);
        }

        [Fact]
        public void IdLookupsJoinIdsWithCommas()
        {
            bll.InsertToProblem(Problems((1, "A1", "One", 10), (2, "A1", "Two", 11), (3, "A1", "Three", 10), (4, "B1", "Four", 12)));
            new BLL.JFT_Note().Insert(new Model.JFT_Note { ResId = 3, Notes = "remember" });
            new DAL.JFT_Record().InsertOneRecord(new Model.JFT_Record { ResId = 4, Answer = "B", Status = 1, ExamId = "B1" });

            Assert.Equal("3,2,1", bll.GetIDsByExamName("A1"));
            // Both filters apply: 4 belongs to B1 and the blank entry is skipped, which leaves 3
            // and 1.
            Assert.Equal("3,1", bll.GetIDsByExamNameAndPids("A1", "1, ,3,4"));
            Assert.Equal("1,3,4", bll.GetIDsByKnowIds("10,12"));
            Assert.Equal("A1,B1", bll.GetExamNumbersByProblemids("1,2,4"));
            Assert.Equal("", bll.GetIDsByKnowIds(""));

            DataTable notes = bll.GetDataTableByIdsToNote("1,3");
            // Problem 1 has no note, so its Notes cell is turned into a string and compared as
            // empty.
            Assert.Equal(new object[] { 1L, "", 3L, "remember" }, new[] { notes.Rows[0]["ID"], notes.Rows[0]["Notes"].ToString(), notes.Rows[1]["ID"], notes.Rows[1]["Notes"] });
            DataTable records = bll.GetDataTableByIdsToRecord("4");
            Assert.Equal(new object[] { "Four", "B" }, new[] { records.Rows[0]["Title"], records.Rows[0]["Answer"] });
        }
    }
}
