/*
 * Tests the exam-set data layer with the sets read from a JSON file under the kj folder. Those
 * sets are stored locally, looked up by number and ID, and have their Times counter raised.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;

namespace SystemHelpLibrary.Tests
{
    public class ExamTests : TestDatabase
    {
        [Fact]
        public void ServerExamSetsAreKeptAndCounted()
        {
            // The sets are written out of ID order, so the list checked below shows that
            // GetServerModels keeps the file's order rather than sorting by ID or OrderNo.
            ServiceFile("kj/exams.json", "[" +
                "{\"ID\":3,\"TyleID\":4,\"UpdateTime\":\"2026-01-02\",\"ExamName\":\"Mock B\",\"TotalProb\":50,\"OrderNo\":2,\"Content\":\"c3\",\"Number\":\"M02\",\"Goal\":100,\"Time\":90}," +
                "{\"ID\":7,\"TyleID\":4,\"UpdateTime\":\"2026-01-01\",\"ExamName\":\"Mock A\",\"TotalProb\":40,\"OrderNo\":1,\"Content\":\"c7\",\"Number\":\"M01\",\"Goal\":80,\"Time\":60}," +
                "{\"ID\":5,\"TyleID\":1,\"UpdateTime\":\"2026-01-03\",\"ExamName\":\"Year 2020\",\"TotalProb\":30,\"OrderNo\":3,\"Content\":\"c5\",\"Number\":\"A00\",\"Goal\":60,\"Time\":45}]");
            DAL.JFT_Exam dal = new DAL.JFT_Exam();

            List<Model.JFT_Exam> server = dal.GetServerModels("kj");
            Assert.Equal(new[] { "M02", "M01", "A00" }, server.ConvertAll(m => m.Number));
            foreach (Model.JFT_Exam model in server)
            {
                Assert.Equal(1, dal.InsertExam(model));
            }
            // A second download of the same set replaces the local copy.
            Assert.Equal(1, dal.InsertExam(server[0]));
            // Three rows, not four, show that the repeated insert replaced the M02 row instead of
            // adding one.
            Assert.Equal(3, dal.GetLocalExam("kj").Rows.Count);

            Assert.True(dal.CheckByNumber("M01"));
            Assert.False(dal.CheckByNumber("M09"));
            Model.JFT_Exam exam = dal.GetModelByNumber("M01");
            Assert.Equal(new object[] { 7, 4, "2026-01-01", "Mock A", 40, 1, "c7", 80, 60 },
                new object[] { exam.Id, exam.TyleId, exam.UpdateTime, exam.ExamName, exam.TotalProb, exam.OrderNo, exam.Content, exam.Goal, exam.Time });
            // 7 is the largest ID among 3, 7 and 5.
            Assert.Equal(7, dal.GetMax());
            Assert.Contains(dal.GetExamNameByRandom(), new[] { "M02", "M01", "A00" });
            Assert.Equal("M01", dal.GetFixExamName());

            Assert.True(dal.UpdateTimesByNumber("M02"));
            Assert.True(dal.UpdateTimesByNumber("M02"));
            Assert.True(dal.UpdateTimesByNumber("A00", 7));
            DataTable local = dal.GetLocalExam("kj");
            // M02 raised twice from 0 gives 2, the call with 7 leaves A00 at 7, and M01, never
            // touched, stays at 0. Each row is picked with a DataTable filter and converted,
            // because the column's type is not fixed here.
            Assert.Equal(new[] { 7, 0, 2 }, new[] { "A00", "M01", "M02" }.Select(n => Convert.ToInt32(local.Select("Number='" + n + "'")[0]["Times"])));
        }
    }
}
