/*
 * Tests the update-recorder layer, which compares per-table update times read from a JSON file
 * under kj with the records stored locally. ServerRecords rewrites that file so the Problems
 * entry's time can be moved later between checks.
 */
using Xunit;

namespace SystemHelpLibrary.Tests
{
    public class UpdateRecorderTests : TestDatabase
    {
        private void ServerRecords(string problemTime)
        {
            ServiceFile("kj/updaterecorder.json", "[" +
                "{\"UId\":1,\"TableName\":\"JFT_Exam\",\"OrderNo\":1,\"UpdateTime\":\"2026-11-01 08:00:00\",\"Enabled\":true,\"ContentType\":1,\"Name\":\"Exams\"}," +
                "{\"UId\":2,\"TableName\":\"JFT_Problem\",\"OrderNo\":2,\"UpdateTime\":\"" + problemTime + "\",\"Enabled\":true,\"ContentType\":2,\"Name\":\"Problems\"}," +
                "{\"UId\":3,\"TableName\":\"JFT_Match\",\"OrderNo\":3,\"UpdateTime\":\"2026-11-03 08:00:00\",\"Enabled\":false,\"ContentType\":1,\"Name\":\"Match\"}]");
        }

        [Fact]
        public void CompareWithServerFindsTheTablesTheServerHasNewer()
        {
            BLL.Jft_UpdateRecorder bll = new BLL.Jft_UpdateRecorder();
            ServerRecords("2026-11-02 08:00:00");
            // With nothing stored locally, every server table counts as newer, including the
            // disabled JFT_Match entry.
            Assert.Equal(3, bll.CompareWithServer("kj").Count);

            Assert.True(bll.InsertServerModels("kj"));
            Assert.Empty(bll.CompareWithServer("kj"));

            ServerRecords("2026-12-02 08:00:00");
            // Only JFT_Problem, whose server time was moved later, is reported; the other two
            // still match the stored records.
            Assert.Equal(new[] { "JFT_Problem" }, bll.CompareWithServer("kj").ConvertAll(m => m.TableName));

            Assert.True(bll.deleteById(3, "kj"));
            // Deleting the local record with UId 3 makes JFT_Match show up again after
            // JFT_Problem.
            Assert.Equal(new[] { "JFT_Problem", "JFT_Match" }, bll.CompareWithServer("kj").ConvertAll(m => m.TableName));
        }

        [Fact]
        public void LocalRecordsAreKeptByTableName()
        {
            BLL.Jft_UpdateRecorder bll = new BLL.Jft_UpdateRecorder();
            Model.Jft_UpdateRecorder model = new Model.Jft_UpdateRecorder { UId = 4, TableName = "JFT_Exam", OrderNo = 1, UpdateTime = "2026-11-01 08:00:00", Enabled = true, ContentType = 1, Name = "Exams" };
            Assert.False(bll.exist(model, "kj"));
            Assert.True(bll.insert(model, "kj"));
            Assert.True(bll.insert(new Model.Jft_UpdateRecorder { UId = 5, TableName = "JFT_Problem", OrderNo = 2, UpdateTime = "2026-11-02", Name = "Problems" }, "kj"));
            Assert.True(bll.exist(model, "kj"));

            model.UpdateTime = "2026-12-01 08:00:00";
            model.Enabled = false;
            Assert.True(bll.update(model, "kj"));
            Model.Jft_UpdateRecorder read = bll.GetModelByTableName("JFT_Exam", "kj");
            // The update changed UpdateTime and Enabled, and the row is found again by its table
            // name.
            Assert.Equal(new object[] { 4, 1, "2026-12-01 08:00:00", false, 1, "Exams" }, new object[] { read.UId, read.OrderNo, read.UpdateTime, read.Enabled, read.ContentType, read.Name });
            Assert.Equal(new[] { "JFT_Exam", "JFT_Problem" }, bll.selectModels("kj").ConvertAll(m => m.TableName));

            Assert.True(bll.deleteById(4, "kj"));
            // A second delete of UId 4 reports false because nothing is left to remove.
            Assert.False(bll.deleteById(4, "kj"));
            Assert.Equal(new[] { "JFT_Problem" }, bll.selectModels("kj").ConvertAll(m => m.TableName));
        }
    }
}
