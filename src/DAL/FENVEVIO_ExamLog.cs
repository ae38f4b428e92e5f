/*
 * Stores and reads exam-paper log rows in the JFT_ExamLog table through SqliteHelper, each call on
 * its own connection. Insert and Update bind the same parameter set built by Parameters, while
 * lookups and deletes go by Name or ID. The two newest-first reads share GetNewest, which maps
 * each row back to a model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace SystemHelpLibrary.DAL
{
    /// <summary>
    /// 数据访问类:JFT_ExamLog
    /// </summary>
    public class FENVEVIO_ExamLog
    {
        /// <summary>
        /// 是否存在该试卷记录
        /// </summary>
        public bool CheckExistByExamName(string Name)
        {
            string sql = "select count(1) from JFT_ExamLog where Name=@Name";
            // count(1) is 0 or more, so any matching row, duplicates included, gives true.
            return Convert.ToInt32(SqliteHelper.ExecuteScalar(sql, new SQLiteParameter("@Name", Name))) > 0;
        }

        /// <summary>
        /// 增加一条数据，返回新记录的ID
        /// </summary>
        public int Insert(Model.JFT_ExamLog model)
        {
            // The insert and last_insert_rowid run in one batch on one connection. SqliteHelper
            // opens a new connection per call, so a separate query would not see this insert's
            // rowid.
            string sql = @"insert into JFT_ExamLog (ExamNumber,Name,ResIds,IsSubmit,Answers,Score,TotalGoal,ElapsedTime,AddTime)
                values (@ExamNumber,@Name,@ResIds,@IsSubmit,@Answers,@Score,@TotalGoal,@ElapsedTime,@AddTime);
                select last_insert_rowid();";
            return Convert.ToInt32(SqliteHelper.ExecuteScalar(sql, Parameters(model)));
        }

        public void DeleteByExamName(string Name)
        {
            SqliteHelper.ExecuteNonQuery("delete from JFT_ExamLog where Name=@Name", new SQLiteParameter("@Name", Name));
        }

        /// <summary>
        /// 按ID更新一条数据，返回更新的行数
        /// </summary>
        public int Update(Model.JFT_ExamLog model)
        {
            string sql = @"update JFT_ExamLog set ExamNumber=@ExamNumber,Name=@Name,ResIds=@ResIds,IsSubmit=@IsSubmit,Answers=@Answers,
                Score=@Score,TotalGoal=@TotalGoal,ElapsedTime=@ElapsedTime,AddTime=@AddTime where ID=@ID";
            // Returns 0 when no row has model.ID and 1 when one does, as the test expects.
            return SqliteHelper.ExecuteNonQuery(sql, Parameters(model));
        }

        /// <summary>
        /// 最新的一条记录，没有时返回null
        /// </summary>
        public Model.JFT_ExamLog GetModelByMaxID()
        {
            List<Model.JFT_ExamLog> list = GetNewest(1);
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 最新的五条记录，新的在前
        /// </summary>
        public List<Model.JFT_ExamLog> GetLastFiveModel()
        {
            return GetNewest(5);
        }

        public void DeleteByID(string id)
        {
            SqliteHelper.ExecuteNonQuery("delete from JFT_ExamLog where ID=@ID", new SQLiteParameter("@ID", id));
        }

        private List<Model.JFT_ExamLog> GetNewest(int count)
        {
            List<Model.JFT_ExamLog> list = new List<Model.JFT_ExamLog>();
            // The highest ID counts as newest. limit @Count caps the rows, so GetLastFiveModel
            // returns fewer than five when fewer exist, and GetModelByMaxID gets none on an empty
            // table.
            DataTable dt = SqliteHelper.ExecuteDataSet("select * from JFT_ExamLog order by ID desc limit @Count", new SQLiteParameter("@Count", count));
            foreach (DataRow dr in dt.Rows)
            {
                // Text fields of null columns become empty strings, but ID, IsSubmit, Score and
                // TotalGoal need non-null values, because Convert throws on DBNull.
                list.Add(new Model.JFT_ExamLog
                {
                    ID = Convert.ToInt32(dr["ID"]),
                    ExamNumber = dr["ExamNumber"].ToString(),
                    Name = dr["Name"].ToString(),
                    ResIds = dr["ResIds"].ToString(),
                    IsSubmit = Convert.ToBoolean(dr["IsSubmit"]),
                    Answers = dr["Answers"].ToString(),
                    Score = Convert.ToSingle(dr["Score"]),
                    TotalGoal = Convert.ToSingle(dr["TotalGoal"]),
                    ElapsedTime = dr["ElapsedTime"].ToString(),
                    AddTime = dr["AddTime"].ToString()
                });
            }
            return list;
        }

        /// <summary>
        /// One array serves both Insert and Update, so a new column must be added here and in both
        /// SQL texts.
        /// </summary>
        private static SQLiteParameter[] Parameters(Model.JFT_ExamLog model)
        {
            return new SQLiteParameter[] {
                new SQLiteParameter("@ID", model.ID),
                new SQLiteParameter("@ExamNumber", model.ExamNumber),
                new SQLiteParameter("@Name", model.Name),
                new SQLiteParameter("@ResIds", model.ResIds),
                new SQLiteParameter("@IsSubmit", model.IsSubmit),
                new SQLiteParameter("@Answers", model.Answers),
                new SQLiteParameter("@Score", model.Score),
                new SQLiteParameter("@TotalGoal", model.TotalGoal),
                new SQLiteParameter("@ElapsedTime", model.ElapsedTime),
                new SQLiteParameter("@AddTime", model.AddTime)};
        }
    }
}
