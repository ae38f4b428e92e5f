/*
 * Runs one exam-log lifecycle: six inserts, existence checks, a read-update-read of the newest
 * log, the list of the five newest, and deletes by name and by id.
 */
using System.Collections.Generic;
using Xunit;

namespace SystemHelpLibrary.Tests
{
    public class ExamLogTests : TestDatabase
    {
        [Fact]
        public void LogsAreKeptUpdatedReadNewestFirstAndDeleted()
        {
            BLL.FENVEVIO_ExamLog bll = new BLL.FENVEVIO_ExamLog();
            List<int> ids = new List<int>();
            for (int i = 1; i <= 6; i++)
            {
                // Score is 1.5 times i, so the sixth log, read as newest, has score 9.
                ids.Add(bll.Insert(new Model.JFT_ExamLog { ExamNumber = "M0" + i, Name = "Log " + i, ResIds = "1,2", Answers = "A,B", Score = 1.5f * i, TotalGoal = 100, ElapsedTime = "00:10:00", AddTime = "2026-12-1" + i }));
            }
            // Six distinct ids show that Insert returns each new row's id rather than a constant.
            Assert.Equal(6, new HashSet<int>(ids).Count);
            Assert.True(bll.CheckExistByExamName("Log 2"));
            Assert.False(bll.CheckExistByExamName("Log 9"));

            Model.JFT_ExamLog newest = bll.GetModelByMaxID();
            Assert.Equal(new object[] { ids[5], "M06", "Log 6", 9f, false }, new object[] { newest.ID, newest.ExamNumber, newest.Name, newest.Score, newest.IsSubmit });
            newest.IsSubmit = true;
            newest.Answers = "C,D";
            Assert.Equal(1, bll.Update(newest));
            newest = bll.GetModelByMaxID();
            Assert.Equal(new object[] { true, "C,D" }, new object[] { newest.IsSubmit, newest.Answers });

            // Six logs exist, so the oldest, Log 1, falls outside the five newest.
            Assert.Equal(new[] { "Log 6", "Log 5", "Log 4", "Log 3", "Log 2" }, bll.GetLastFiveModel().ConvertAll(m => m.Name));

            bll.DeleteByExamName("Log 6");
            bll.DeleteByID(ids[4].ToString());
            Assert.False(bll.CheckExistByExamName("Log 6"));
            // With Log 6 and Log 5 gone only four logs remain, so the five-row read returns four.
            Assert.Equal(new[] { "Log 4", "Log 3", "Log 2", "Log 1" }, bll.GetLastFiveModel().ConvertAll(m => m.Name));
        }
    }
}
