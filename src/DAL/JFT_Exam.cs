/*
 * Keeps a local SQLite copy of exam sets in JFT_exam, filled from a list fetched per course
 * through UseWebService. GetServerModels maps each fetched row with DataRowToModel. InsertExam
 * stores one model by deleting any row with the same Number and inserting it again, so Number acts
 * as the key. The other methods read or change the local table by Number, by random pick, by type
 * or by largest ID. Number values placed inline in SQL go through Quote; inserted values use
 * SQLite parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using SystemHelpLibrary.Model;
using FENVEVIOUtility;
namespace SystemHelpLibrary.DAL
{
    public class JFT_Exam
    {
        /// <summary>
        /// 从服务器获取记录
        /// </summary>
        public DataTable GetServerExam(string CourseName)
        {
            return UseWebService.GetExamListByCourseName(CourseName);
        }

        /// <summary>
        /// 从服务器获取记录返回集合
        /// </summary>
        public List<Model.JFT_Exam> GetServerModels(string Course)
        {
            List<Model.JFT_Exam> list = new List<Model.JFT_Exam>();
            DataTable dt = this.GetServerExam(Course);
            foreach (DataRow item in dt.Rows)
            {
                // Server rows go through the same mapper as local rows, so the server table must
                // carry every column DataRowToModel reads.
                list.Add(DataRowToModel(item));
            }
            return list;
        }


        /// <summary>
        /// 获取本地记录
        /// </summary>
        public DataTable GetLocalExam(string CourseName)
        {
            string sql = "select * from jft_exam";
            return SqliteHelper.ExecuteDataSet(sql);
        }


        /// <summary>
        /// 插入服务器传过来的一行记录
        /// </summary>
        public int InsertExam(Model.JFT_Exam model)
        {
            try
            {
                // Deleting first means importing the same Number again replaces the stored exam
                // instead of adding a second row.
                string sql = "delete from JFT_exam where number=@Number";
                SqliteHelper.ExecuteNonQuery(sql, new SQLiteParameter[] { new SQLiteParameter("@Number", model.Number) });
                sql = "INSERT INTO JFT_exam(ID,TyleID,UpdateTime,ExamName,TotalProb,OrderNo,Content,Time,Goal,Times,Number) values(@ID,@TyleID,@UpdateTime,@ExamName,@TotalProb,@OrderNo,@Content,@Time,@Goal,@Times,@Number)";
                SQLiteParameter[] parameters ={
                                                  new SQLiteParameter("@ID",model.Id),
                                                  new SQLiteParameter("@TyleID",model.TyleId),
                                                  new SQLiteParameter("@UpdateTime",model.UpdateTime),
                                                  new SQLiteParameter("@ExamName",model.ExamName),
                                                  new SQLiteParameter("@TotalProb",model.TotalProb),
                                                  new SQLiteParameter("@OrderNo",model.OrderNo),
                                                  new SQLiteParameter("@Content",model.Content),
                                                  new SQLiteParameter("@Time",model.Time),
                                                  new SQLiteParameter("@Goal",model.Goal),
                                                  new SQLiteParameter("@Times",model.Times),
                                                  new SQLiteParameter("@Number",model.Number)
                                              };
                // Returns the insert's affected-row count, 1 for one stored exam; the catch turns
                // a failure in either statement into 0, so callers cannot tell an error from
                // nothing inserted.
                return SqliteHelper.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception)
            {
                return 0;
            }
        }


        /// <summary>
        /// 获得Max值
        /// </summary>
        public int GetMax()
        {
            string sql = "SELECT max(ID) FROM JFT_Exam";
            // The scalar goes through ToString and int.Parse, so a value whose text is not an
            // integer throws FormatException.
            return int.Parse(SqliteHelper.ExecuteScalar(sql).ToString());
        }

        /// <summary>
        /// 随机获得一套题
        /// </summary>
        /// <returns></returns>
        public string GetExamNameByRandom()
        {
            // ORDER BY Random() with LIMIT 0,1 returns one row chosen at random; Rows[0] throws
            // IndexOutOfRangeException when the table is empty.
            string sql = "SELECT * FROM JFT_Exam order by Random() limit 0,1";
            DataTable dt = SqliteHelper.ExecuteDataSet(sql);
            return dt.Rows[0]["Number"].ToString();
        }

        public string GetFixExamName()
        {
            // Returns the Number of the first TyleID 4 exam in Number order; the same empty-result
            // rule applies.
            string sql = "SELECT * FROM JFT_Exam  where TyleID=4 order by number";
            DataTable dt = SqliteHelper.ExecuteDataSet(sql);
            return dt.Rows[0]["Number"].ToString();
        }


        /// <summary>
        /// 修改练习次数
        /// </summary>
        public bool UpdateTimesByNumber(string Number)
        {
            try
            {
                // Increments the count inside SQL rather than reading it and writing it back. The
                // affected-row count is ignored, so true also comes back when no exam has this
                // Number; false only when the statement throws.
                string sql = "UPDATE JFT_exam SET Times=Times+1 WHERE number=@Number";
                SqliteHelper.ExecuteNonQuery(sql, new SQLiteParameter[] { new SQLiteParameter("@Number", Number) });
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 修改练习次数
        /// </summary>
        public bool UpdateTimesByNumber(string Number, int times)
        {
            try
            {
                // Sets Times to the given value instead of adding one; the return value follows
                // the same rule as the overload above.
                string sql = "UPDATE JFT_exam SET Times=@Times WHERE number=@Number";
                SqliteHelper.ExecuteNonQuery(sql, new SQLiteParameter[] { new SQLiteParameter("@Times", times), new SQLiteParameter("@Number", Number) });
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }



        /// <summary>
        /// 根据名称返回实体记录
        /// </summary>
        public Model.JFT_Exam GetModelByNumber(string Number)
        {
            // Expects an existing Number: with no match Rows[0] throws, so CheckByNumber can be
            // called first.
            string sql = "SELECT * FROM JFT_Exam WHERE number=" + Quote(Number) + "";
            DataTable dt = SqliteHelper.ExecuteDataSet(sql);
            return DataRowToModel(dt.Rows[0]);
        }

        /// <summary>
        /// 检查是否存在该套题
        /// </summary>
        /// <param name="Number"></param>
        /// <returns></returns>
        public bool CheckByNumber(string Number)
        {
            string sql = "select count(1) from JFT_exam where number=" + Quote(Number) + "";
            return Convert.ToInt32(SqliteHelper.ExecuteScalar(sql)) > 0;
        }


        /// <summary>
        /// 数据行转实体类
        /// </summary>
        private Model.JFT_Exam DataRowToModel(DataRow dr)
        {
            Model.JFT_Exam model = new Model.JFT_Exam();

            // Integer columns use Convert.ToInt32, which throws on DBNull, so a null in any of
            // them fails the whole mapping; DBNull in a text column becomes an empty string.
            model.Id = Convert.ToInt32(dr["ID"]);
            model.TyleId = Convert.ToInt32(dr["TyleID"]);
            model.UpdateTime = dr["UpdateTime"].ToString();
            model.ExamName = dr["ExamName"].ToString();
            model.TotalProb = Convert.ToInt32(dr["TotalProb"]);
            model.OrderNo = Convert.ToInt32(dr["OrderNo"]);
            model.Content = dr["Content"].ToString();
            model.Number = dr["Number"].ToString();
            model.Goal = Convert.ToInt32(dr["Goal"]);
            model.Time = Convert.ToInt32(dr["Time"]);
            return model;
        }

        private static string Quote(string value)
        {
            // Wraps the value in single quotes and doubles inner quotes so it stays one SQL string
            // literal: a'b becomes 'a''b', and null becomes ''.
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }
    }
}
