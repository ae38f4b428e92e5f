/*
 * Reads and writes exam problems in the JFT_Problem table through SqliteHelper. Bulk inserts build
 * their SQL from the first table of a DataSet, so the column names there must match the table's
 * columns. Lookups return DataTables, problem models from ToModels, or comma-joined id strings
 * from Join. Methods that take comma-separated ids turn them into numbered parameters with InList,
 * so only parsed integers reach the query. Two reads left-join notes or answer records onto the
 * problems for the given ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace SystemHelpLibrary.DAL
{
    /// <summary>
    /// 数据访问类:JFT_Problem. A problem's exam number is column ExamNumber, held in the model's
    /// ExamStrID; id lists go in and come out as ids joined by commas.
    /// </summary>
    public class FENVEVIO_Problem
    {
        /// <summary>
        /// 逐条插入数据集第一个表的题目
        /// </summary>
        public bool InsertToProblem(DataSet ds)
        {
            // ds.Tables[0] throws when the DataSet has no table, and because this line is outside
            // the try, that case does not return false.
            DataTable dt = ds.Tables[0];
            string sql = InsertSql(dt);
            try
            {
                // Each row runs on its own connection and is kept on its own. When a later row
                // fails, the earlier rows stay inserted and the method returns false.
                foreach (DataRow dr in dt.Rows)
                {
                    SqliteHelper.ExecuteNonQuery(sql, RowParameters(dr));
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 在一个事务中插入数据集第一个表的题目，失败时一条也不插入
        /// </summary>
        public bool FastInsertMany(DataSet ds)
        {
            DataTable dt = ds.Tables[0];
            try
            {
                // All rows share one connection and one transaction. If any row throws, the
                // transaction is disposed without Commit and rolled back, so no rows are kept.
                using (SQLiteConnection conn = SqliteHelper.Open())
                using (SQLiteTransaction tran = conn.BeginTransaction())
                using (SQLiteCommand cmd = new SQLiteCommand(InsertSql(dt), conn, tran))
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Clearing first makes each row bind only its own values instead of piling
                        // onto the previous row's parameters.
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddRange(RowParameters(dr));
                        cmd.ExecuteNonQuery();
                    }
                    tran.Commit();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public DataTable GetProblem(string sql)
        {
            // Runs the given SQL text as it is, with no parameters, so the caller builds the whole
            // query.
            return SqliteHelper.ExecuteDataSet(sql);
        }

        /// <summary>
        /// 导入另一个同结构数据库文件中的题目，返回导入的条数
        /// </summary>
        public int AttachData(string fileName)
        {
            // The source file needs a JFT_Problem table with the same column order, since select *
            // fills columns by position. A row that clashes with an existing key or unique value
            // replaces it. The return is what ExecuteNonQuery reports for the whole batch.
            string sql = "attach database @File as src; insert or replace into JFT_Problem select * from src.JFT_Problem; detach database src;";
            return SqliteHelper.ExecuteNonQuery(sql, new SQLiteParameter("@File", fileName));
        }

        public int AttachData(string path, string fileName)
        {
            return AttachData(System.IO.Path.Combine(path, fileName));
        }

        public DataTable GetProblemByUpId(string UpId)
        {
            // Ordered by OrderNo with ID breaking ties, the same order that the exam-number reads
            // use.
            return SqliteHelper.ExecuteDataSet("select * from JFT_Problem where UpId=@UpId order by OrderNo,ID", new SQLiteParameter("@UpId", UpId));
        }

        public DataTable GetProblemById(string ResId)
        {
            return SqliteHelper.ExecuteDataSet("select * from JFT_Problem where ID=@ID", new SQLiteParameter("@ID", ResId));
        }

        /// <summary>
        /// 题目标题包含关键字的题目
        /// </summary>
        public List<Model.FENVEVIO_Problem> GetProblemByKeyWords(string KeyWords)
        {
            // The keyword is wrapped in %, so it matches anywhere in Title. A % or _ inside the
            // keyword still acts as a wildcard, and a null keyword becomes %%, which matches every
            // non-null title.
            return ToModels(SqliteHelper.ExecuteDataSet("select * from JFT_Problem where Title like @KeyWords order by ID", new SQLiteParameter("@KeyWords", "%" + KeyWords + "%")));
        }

        public List<Model.FENVEVIO_Problem> GetProblemByExamNumber(string ExamNumber)
        {
            return ToModels(SqliteHelper.ExecuteDataSet("select * from JFT_Problem where ExamNumber=@ExamNumber order by OrderNo,ID", new SQLiteParameter("@ExamNumber", ExamNumber)));
        }

        public string GetIDsByExamName(string ExamNumber)
        {
            // Matches the ExamNumber column. Ids come back joined like "5,9,12" in OrderNo then ID
            // order, or as an empty string when nothing matches.
            return Join(SqliteHelper.ExecuteDataSet("select ID from JFT_Problem where ExamNumber=@ExamNumber order by OrderNo,ID", new SQLiteParameter("@ExamNumber", ExamNumber)), "ID");
        }

        /// <summary>
        /// 试卷题目中在IDS内的题目id
        /// </summary>
        public string GetIDsByExamNameAndPids(string ExamNumber, string IDS)
        {
            List<SQLiteParameter> parameters = new List<SQLiteParameter> { new SQLiteParameter("@ExamNumber", ExamNumber) };
            // For IDS "4,x,9", InList emits (@id0,@id1) bound to 4 and 9, next to the @ExamNumber
            // parameter added first, so only that exam's problems among those ids are returned.
            string sql = "select ID from JFT_Problem where ExamNumber=@ExamNumber and ID in " + InList(IDS, parameters) + " order by OrderNo,ID";
            return Join(SqliteHelper.ExecuteDataSet(sql, parameters.ToArray()), "ID");
        }

        public string GetIDsByKnowIds(string KnowIds)
        {
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // KnowId is compared with the integer list, so non-integer items in the string are
            // dropped.
            string sql = "select ID from JFT_Problem where KnowId in " + InList(KnowIds, parameters) + " order by ID";
            return Join(SqliteHelper.ExecuteDataSet(sql, parameters.ToArray()), "ID");
        }

        public string GetExamNumbersByProblemids(string ids)
        {
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // distinct gives each exam number once, even when several ids share it.
            string sql = "select distinct ExamNumber from JFT_Problem where ID in " + InList(ids, parameters) + " order by ExamNumber";
            return Join(SqliteHelper.ExecuteDataSet(sql, parameters.ToArray()), "ExamNumber");
        }

        /// <summary>
        /// 题目及其笔记
        /// </summary>
        public DataTable GetDataTableByIdsToNote(string IDs)
        {
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // The left join keeps problems without a note, with Notes null. A problem with several
            // notes appears once per note.
            string sql = "select JFT_Problem.*,FENVEVIO_Note.Notes from JFT_Problem left join FENVEVIO_Note on FENVEVIO_Note.ResId=JFT_Problem.ID where JFT_Problem.ID in " + InList(IDs, parameters) + " order by JFT_Problem.ID";
            return SqliteHelper.ExecuteDataSet(sql, parameters.ToArray());
        }

        /// <summary>
        /// 题目及其做题记录
        /// </summary>
        public DataTable GetDataTableByIdsToRecord(string IDs)
        {
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // This has the same join shape as the notes read: a problem without a record gets null
            // Answer, IfRight and Status, and one with several records repeats once per record.
            string sql = "select JFT_Problem.*,JFT_Record.Answer,JFT_Record.IfRight,JFT_Record.Status from JFT_Problem left join JFT_Record on JFT_Record.ResID=JFT_Problem.ID where JFT_Problem.ID in " + InList(IDs, parameters) + " order by JFT_Problem.ID";
            return SqliteHelper.ExecuteDataSet(sql, parameters.ToArray());
        }

        public int GetProblemNum()
        {
            return Convert.ToInt32(SqliteHelper.ExecuteScalar("select count(*) from JFT_Problem"));
        }

        /// <summary>
        /// 按ID更新一道题
        /// </summary>
        public bool updateProblem(Model.FENVEVIO_Problem model)
        {
            string sql = @"update JFT_Problem set ExamNumber=@ExamNumber,UpdateTime=@UpdateTime,ParentId=@ParentId,Score=@Score,Level=@Level,
                ProblemTypeId=@ProblemTypeId,Title=@Title,ExamAnalysis=@ExamAnalysis,OrderNo=@OrderNo,KnowId=@KnowId,Answers=@Answers,UpId=@UpId,
                TypeName=@TypeName,Options=@Options,vid=@vid,Attr=@Attr,StandardCalc=@StandardCalc,Years=@Years,ProFile=@ProFile where ID=@ID";
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@ID", model.Id),
                new SQLiteParameter("@ExamNumber", model.ExamStrID),
                new SQLiteParameter("@UpdateTime", model.UpdateTime),
                new SQLiteParameter("@ParentId", model.ParentId),
                new SQLiteParameter("@Score", model.Score),
                new SQLiteParameter("@Level", model.Level),
                new SQLiteParameter("@ProblemTypeId", model.ProblemTypeId),
                new SQLiteParameter("@Title", model.Title),
                new SQLiteParameter("@ExamAnalysis", model.ExamAnalysis),
                new SQLiteParameter("@OrderNo", model.OrderNo),
                new SQLiteParameter("@KnowId", model.KnowId),
                new SQLiteParameter("@Answers", model.Answers),
                new SQLiteParameter("@UpId", model.UpId),
                new SQLiteParameter("@TypeName", model.TypeName),
                new SQLiteParameter("@Options", model.Options),
                new SQLiteParameter("@vid", model.vid),
                new SQLiteParameter("@Attr", model.Attr),
                new SQLiteParameter("@StandardCalc", model.StandardCalc),
                new SQLiteParameter("@Years", model.Years),
                new SQLiteParameter("@ProFile", model.ProFile)};
            // True only when a row with model.Id was changed, because the count of changed rows is
            // compared with zero.
            return SqliteHelper.ExecuteNonQuery(sql, parameters) > 0;
        }

        private static List<Model.FENVEVIO_Problem> ToModels(DataTable dt)
        {
            List<Model.FENVEVIO_Problem> list = new List<Model.FENVEVIO_Problem>();
            foreach (DataRow dr in dt.Rows)
            {
                // Every integer column and Score must be non-null, as Convert throws on DBNull.
                // Null text columns become empty strings.
                list.Add(new Model.FENVEVIO_Problem
                {
                    Id = Convert.ToInt32(dr["ID"]),
                    ExamStrID = dr["ExamNumber"].ToString(),
                    UpdateTime = dr["UpdateTime"].ToString(),
                    ParentId = Convert.ToInt32(dr["ParentId"]),
                    Score = Convert.ToSingle(dr["Score"]),
                    Level = Convert.ToInt32(dr["Level"]),
                    ProblemTypeId = Convert.ToInt32(dr["ProblemTypeId"]),
                    Title = dr["Title"].ToString(),
                    ExamAnalysis = dr["ExamAnalysis"].ToString(),
                    OrderNo = Convert.ToInt32(dr["OrderNo"]),
                    KnowId = Convert.ToInt32(dr["KnowId"]),
                    Answers = dr["Answers"].ToString(),
                    UpId = Convert.ToInt32(dr["UpId"]),
                    TypeName = dr["TypeName"].ToString(),
                    Options = dr["Options"].ToString(),
                    vid = dr["vid"].ToString(),
                    Attr = dr["Attr"].ToString(),
                    StandardCalc = dr["StandardCalc"].ToString(),
                    Years = dr["Years"].ToString(),
                    ProFile = dr["ProFile"].ToString()
                });
            }
            return list;
        }

        /// <summary>
        /// 插入一行的SQL，列名取自数据表
        /// </summary>
        private static string InsertSql(DataTable dt)
        {
            // For columns ID and Title this gives insert into JFT_Problem (ID,Title) values
            // (@ID,@Title). Both lists follow the same column order, so names and placeholders
            // line up.
            IEnumerable<string> columns = dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName);
            return "insert into JFT_Problem (" + string.Join(",", columns) + ") values (" + string.Join(",", columns.Select(c => "@" + c)) + ")";
        }

        private static SQLiteParameter[] RowParameters(DataRow dr)
        {
            // Values are read from the row by column, which pairs them with the placeholders that
            // InsertSql made from the same table.
            return dr.Table.Columns.Cast<DataColumn>().Select(c => new SQLiteParameter("@" + c.ColumnName, dr[c])).ToArray();
        }

        /// <summary>
        /// 逗号分隔的整数id变为参数列表，跳过空项和非整数项，例如 "3, ,7" 变为 (@id0,@id1)
        /// </summary>
        private static string InList(string ids, List<SQLiteParameter> parameters)
        {
            List<string> names = new List<string>();
            // A null string is treated as empty, and Split on an empty string yields one empty
            // item that TryParse rejects. Null or empty input therefore gives "()", which matches
            // no rows.
            foreach (string s in (ids ?? string.Empty).Split(','))
            {
                int value;
                if (int.TryParse(s.Trim(), out value))
                {
                    // Names are numbered by how many ids were kept, so skipped items leave no gap.
                    // The caller's list must not already hold @id names.
                    string name = "@id" + names.Count;
                    names.Add(name);
                    parameters.Add(new SQLiteParameter(name, value));
                }
            }
            return "(" + string.Join(",", names) + ")";
        }

        private static string Join(DataTable dt, string column)
        {
            // Each value goes through ToString, so a null value joins as an empty item, and no
            // rows give an empty string.
            return string.Join(",", dt.Rows.Cast<DataRow>().Select(dr => dr[column].ToString()));
        }
    }
}
