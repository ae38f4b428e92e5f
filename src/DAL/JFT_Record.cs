/*
 * Reads and writes answer records in the local SQLite table JFT_Record, where ResID points at a
 * JFT_Problem row. Several queries join that table to filter records by the problem's ExamNumber.
 * Single lookups return the first matching row mapped by GetModelByDataRow, or null. List queries
 * return ResIDs as one comma-separated string, empty when nothing matches. Inserts and updates use
 * SQLite parameters; ids and exam numbers placed inline in SQL pass through Quote or QuoteList
 * first.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using SystemHelpLibrary.Model;
namespace SystemHelpLibrary.DAL
{
    public class JFT_Record
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string id)
        {
            string sql = "select count(1) from JFT_Record where ID=" + Quote(id);
            return Convert.ToInt32(SqliteHelper.ExecuteScalar(sql)) > 0;
        }

        /// <summary>
        /// True only when one record has both this ResID and this ExamID.
        /// </summary>
        public bool ExistsByResidAndExamId(string id, string Examid)
        {
            string sql = "select count(1) from JFT_Record where ResID=" + Quote(id) + " and examid=" + Quote(Examid) + "";

            return Convert.ToInt32(SqliteHelper.ExecuteScalar(sql)) > 0;
        }


        /// <summary>
        /// 获取列表
        /// </summary>
        public DataTable GetDataTable()
        {
            // The inner join leaves out records whose ResID has no JFT_Problem row and adds that
            // problem's ExamNumber as an extra column.
            string sql = "select JFT_Record.*,JFT_Problem.ExamNumber from JFT_Record inner join JFT_Problem on JFT_Record.ResID=JFT_Problem.ID";
            return SqliteHelper.ExecuteDataSet(sql);
        }

        /// <summary>
        /// 获取单条记录返回实体
        /// </summary>
        public Model.JFT_Record GetModel(string ResID)
        {
            // There is no ORDER BY, so when several records share a ResID, SQLite decides which
            // one comes first.
            string sql = "select * from JFT_Record where ResID=" + Quote(ResID);
            DataTable dt = SqliteHelper.ExecuteDataSet(sql);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            return GetModelByDataRow(dt.Rows[0]);
        }

        public Model.JFT_Record GetModelByIdAndExamNumber(string ResID, string ExamNumber)
        {
            // Filters on the problem's ExamNumber through the join, not on the record's own
            // ExamID.
            string sql = "select JFT_Record.* from JFT_Record inner join JFT_Problem on JFT_Record.ResID=JFT_Problem.ID where ResID=" + Quote(ResID) + " and ExamNumber=" + Quote(ExamNumber) + "";
            DataTable dt = SqliteHelper.ExecuteDataSet(sql);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            return GetModelByDataRow(dt.Rows[0]);
        }

        /// <summary>
        /// 根据DataRow返回实体类
        /// </summary>
        public Model.JFT_Record GetModelByDataRow(DataRow dr)
        {
            // Returns null both for a null row and for any conversion failure below, such as
            // DBNull in a numeric column, so callers see missing and malformed rows the same way.
            if (dr == null)
            {
                return null;
            }
            try
            {
                Model.JFT_Record model = new Model.JFT_Record();
                model.ID = Convert.ToInt32(dr["ID"]);
                model.UserId = Convert.ToInt32(dr["UserID"]);
                model.ResId = Convert.ToInt32(dr["ResID"]);
                model.AddTime = dr["AddTime"].ToString();
                model.Totals = Convert.ToInt32(dr["Totals"]);
                model.ClassId = Convert.ToInt32(dr["ClassID"]);
                model.Status = Convert.ToInt32(dr["Status"]);
                model.Answer = dr["Answer"].ToString();
                // Convert.ToBoolean accepts a stored bool or number, with 0 as false, but throws
                // on text such as "1", which the catch turns into null.
                model.IfRight = Convert.ToBoolean(dr["IfRight"]);
                model.SessionId = Convert.ToInt32(dr["SessionID"]);
                model.ExamId = dr["ExamID"].ToString();
                model.Wrongs = Convert.ToInt32(dr["Wrongs"]);
                model.KnowId = Convert.ToInt32(dr["KnowID"]);
                return model;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 返回单题id
        /// </summary>
        public string GetIDByIDs(string ids)
        {
            // QuoteList turns input such as 7, 9,,12 into '7','9','12'. The result lists those ids
            // that already have a record, joined by commas, for example 12,7, or an empty string
            // when none have.
            string sql = "Select distinct ResId From JFT_Record Where ResID in (" + QuoteList(ids) + ") order by ID desc";
            DataTable dt = SqliteHelper.ExecuteDataSet(sql);
            if (dt.Rows.Count > 0)
            {
                string result = dt.Rows[0]["ResID"].ToString();
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    result += "," + dt.Rows[i]["ResID"].ToString();
                }
                return result;
            }
            return "";
        }

        /// <summary>
        /// 插入一条记录
        /// </summary>
        public bool InsertOneRecord(Model.JFT_Record model)
        {

            // ID is left out so SQLite assigns it. Exceptions are not caught here and reach the
            // caller; true means one row was inserted.
            string sql = "INSERT INTO JFT_Record(UserID,ResID,AddTime,Totals,ClassID,Status,Answer,IfRight,SessionID,ExamID,Wrongs,KnowID) VALUES(@UserID,@ResID,@AddTime,@Totals,@ClassID,@Status,@Answer,@IfRight,@SessionID,@ExamID,@Wrongs,@KnowID)";
            SQLiteParameter[] parameters ={									   
											 new SQLiteParameter("@UserID",model.UserId),
                                              new SQLiteParameter("@ResID",model.ResId),
											  new SQLiteParameter("@AddTime",model.AddTime),
											  new SQLiteParameter("@Totals",model.Totals),
											  new SQLiteParameter("@ClassID",model.ClassId),
											  new SQLiteParameter("@Status",model.Status),
											  new SQLiteParameter("@Answer",model.Answer),
											  new SQLiteParameter("@IfRight",model.IfRight),
											  new SQLiteParameter("@SessionID",model.SessionId),
											  new SQLiteParameter("@ExamID",model.ExamId),
											  new SQLiteParameter("@Wrongs",model.Wrongs),
											  new SQLiteParameter("@KnowID",model.KnowId)
										  };
            return SqliteHelper.ExecuteNonQuery(sql, parameters) > 0;
        }

        /// <summary>
        /// 修改一条记录
        /// </summary>
        public bool UpdateOneRecord(Model.JFT_Record model)
        {

            // Every column is overwritten from the model, matched by model.ID; false when no
            // record has that ID.
            string sql = "UPDATE JFT_Record SET UserID= @UserID,ResID=@ResID,AddTime=@AddTime,Totals=@Totals,ClassID=@ClassID,Status=@Status,Answer= @Answer,IfRight=@IfRight,SessionID=@SessionID,ExamID=@ExamID,Wrongs=@Wrongs,KnowID=@KnowID where ID=@ID";
            SQLiteParameter[] parameters ={
											  new SQLiteParameter("@UserID",model.UserId),
											  new SQLiteParameter("@ResID",model.ResId),
											  new SQLiteParameter("@AddTime",model.AddTime),
											  new SQLiteParameter("@Totals",model.Totals),
											  new SQLiteParameter("@ClassID",model.ClassId),
											  new SQLiteParameter("@Status",model.Status),
											  new SQLiteParameter("@Answer",model.Answer),
											  new SQLiteParameter("@IfRight",model.IfRight),
											  new SQLiteParameter("@SessionID",model.SessionId),
											  new SQLiteParameter("@ExamID",model.ExamId),
											  new SQLiteParameter("@Wrongs",model.Wrongs),
											  new SQLiteParameter("@KnowID",model.KnowId),
                                              new SQLiteParameter("@ID",model.ID)
										  };

            return SqliteHelper.ExecuteNonQuery(sql, parameters) > 0;
        }

        /// <summary>
        /// 得到做题数量
        /// </summary>
        public int GetRecordNum()
        {
            string sql = "select count(*) from jft_record";
            // Counts all records, so each repeated answer to one problem adds one.
            return Convert.ToInt32(SqliteHelper.ExecuteScalar(sql));
        }

        /// <summary>
        /// 错题记录, 返回ResId的集合
        /// </summary>
        public string ErrorRecord()
        {
            // Lists records whose Status is not 3; DISTINCT keeps each ResID once.
            string sql = "Select distinct ResID From JFT_Record Where Status!=3 order by ID desc";
            DataTable dt = SqliteHelper.ExecuteDataSet(sql);
            if (dt.Rows.Count > 0)
            {
                string result = dt.Rows[0]["ResID"].ToString();
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    result += "," + dt.Rows[i]["ResID"].ToString();
                }
                return result;
            }
            return "";
        }



        /// <summary>
        /// 根据种类查询错题返回两个字符串，第一个是错题ID，第二个是错题编号
        /// </summary>
        public string[] ErrorRecordByExamNumberType(string ExamNumberType)
        {
            // LIKE with a trailing % matches every ExamNumber that starts with ExamNumberType; a %
            // or _ inside the argument also acts as a wildcard.
            string sql = "Select distinct JFT_Record.ResID,JFT_Record.ExamID From JFT_Record,jft_problem Where JFT_Record.Status!=3 AND JFT_Problem.ID=jft_record.ResID AND ExamNumber LIKE " + Quote(ExamNumberType + "%");

            DataTable dt = SqliteHelper.ExecuteDataSet(sql);
            string[] result = { "", "" };
            if (dt.Rows.Count > 0)
            {
                string result1 = string.Empty;
                string result2 = string.Empty;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each value is added with a leading comma, which Substring(1) strips after
                    // the loop.
                    result1 += "," + dt.Rows[i]["ResID"].ToString();
                    // Removes an earlier copy of this ExamID before appending it, so each ExamID
                    // appears once, at its last occurrence. Rows with ExamIDs A, B, A give ,A then
                    // ,A,B then ,B,A, returned as B,A.
                    result2 = (result2 + ",").Replace("," + dt.Rows[i]["ExamID"].ToString() + ",", ",").TrimEnd(',');
                    result2 = result2 + "," + dt.Rows[i]["ExamID"].ToString();
                }

                return new string[] { result1.Substring(1), result2.Substring(1) };

            }

            // No matching rows give two empty strings rather than null.
            return result;
        }

        /// <summary>
        /// 根据ExamId查询出相关题目id
        /// </summary>
        public string GetIDsByExamNameAndPids(string ExamId)
        {
            // With no DISTINCT, a ResID answered several times appears once per record, sorted
            // ascending, for example 3,3,8.
            string sql = "SELECT jft_record.ResID FROM jft_record INNER JOIN jft_problem ON jft_record.ResID=jft_problem.ID WHERE ExamNumber=" + Quote(ExamId) + " ORDER BY jft_record.ResID";

            DataTable dt = SqliteHelper.ExecuteDataSet(sql);
            // With no matching rows the result is an empty string.
            if (dt.Rows.Count == 0)
            {
                return "";
            }
            string result = dt.Rows[0]["ResID"].ToString();
            for (int i = 1; i < dt.Rows.Count; i++)
            {
                result += "," + dt.Rows[i]["ResID"].ToString();
            }
            return result;
        }

        private static string Quote(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }

        /// <summary>
        /// Splits on commas, trims, drops empty entries and quotes each one; null or empty input
        /// yields an empty string.
        /// </summary>
        private static string QuoteList(string values)
        {
            return string.Join(",", (values ?? string.Empty).Split(',')
                .Select(v => v.Trim())
                .Where(v => v.Length > 0)
                .Select(Quote)
                .ToArray());
        }
    }
}
