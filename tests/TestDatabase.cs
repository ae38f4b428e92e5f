/*
 * Base class for the database tests. Each instance makes its own temporary folder, points
 * SqliteHelper at a course.db inside it and UseWebService at the folder, and removes it all on
 * Dispose.
 */
using System;
using System.Data;
using System.IO;
using FENVEVIOUtility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SystemHelpLibrary.Tests
{
    /// <summary>
    /// Gives each test a new course database and an empty folder for the service stand-in's data.
    /// </summary>
    public abstract class TestDatabase : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "shl-" + Guid.NewGuid().ToString("N"));

        protected TestDatabase()
        {
            Directory.CreateDirectory(Folder);
            // Both paths are static settings, so tests running at the same time would overwrite
            // each other's values; parallel runs are turned off above.
            SqliteHelper.DataFile = Path.Combine(Folder, "course.db");
            UseWebService.DataFolder = Folder;
        }

        public void Dispose()
        {
            // The recursive delete also removes every file written by ServiceFile.
            Directory.Delete(Folder, true);
        }

        protected void ServiceFile(string relativePath, string text)
        {
            string path = Path.Combine(Folder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>
        /// Problems as the program hands them to BLL.FENVEVIO_Problem: a DataSet of JFT_Problem rows.
        /// </summary>
        protected static DataSet Problems(params (int Id, string Exam, string Title, int KnowId)[] rows)
        {
            DataTable dt = new DataTable();
            foreach (string column in new[] { "ID", "ExamNumber", "Title", "KnowId", "UpId", "OrderNo", "ParentId", "Score", "Level", "ProblemTypeId" })
            {
                dt.Columns.Add(column);
            }
            foreach (var row in rows)
            {
                // The other columns get derived values: UpId is ID modulo 2, OrderNo is minus ID,
                // ParentId is 0, Score is 2.5, and Level and ProblemTypeId are 1.
                dt.Rows.Add(row.Id, row.Exam, row.Title, row.KnowId, row.Id % 2, -row.Id, 0, 2.5, 1, 1);
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            return ds;
        }
    }
}
