/*
 * Keeps the local update-record rows and fetches a course's update-record reply from the server
 * through UseWebService. Insert and update bind the same Parameters array. update and exist go by
 * TableName, delete goes by UId, and select returns every row ordered by OrderNo.
 */
using System.Data;
using System.Data.SQLite;
using FENVEVIOUtility;

namespace SystemHelpLibrary.DAL
{
    /// <summary>
    /// 数据访问类:Jft_UpdateRecorder. The local table belongs to the course's own database, so
    /// Course only chooses the course on the server.
    /// </summary>
    public class Jft_UpdateRecorder
    {
        /// <summary>
        /// 从服务器获取更新记录
        /// </summary>
        public string GetServerUpdateRecorder(string Course)
        {
            // The reply string is returned unparsed, and the caller decides how to read it.
            return UseWebService.GetUpdateRecorderByCourseName(Course);
        }

        /// <summary>
        /// 增加一条数据，返回增加的行数
        /// </summary>
        public int insert(Model.Jft_UpdateRecorder model, string Course)
        {
            string sql = "insert into Jft_UpdateRecorder (UId,TableName,OrderNo,UpdateTime,Enabled,ContentType,Name) values (@UId,@TableName,@OrderNo,@UpdateTime,@Enabled,@ContentType,@Name)";
            // Returns the number of rows added, 1 on success.
            return SqliteHelper.ExecuteNonQuery(sql, Parameters(model));
        }

        /// <summary>
        /// 按表名更新一条数据
        /// </summary>
        public bool update(Model.Jft_UpdateRecorder model, string Course)
        {
            // Rows are found by TableName, so UId is overwritten too. Returns false when no row
            // has that table name.
            string sql = "update Jft_UpdateRecorder set UId=@UId,OrderNo=@OrderNo,UpdateTime=@UpdateTime,Enabled=@Enabled,ContentType=@ContentType,Name=@Name where TableName=@TableName";
            return SqliteHelper.ExecuteNonQuery(sql, Parameters(model)) > 0;
        }

        public DataTable select(string Course)
        {
            return SqliteHelper.ExecuteDataSet("select * from Jft_UpdateRecorder order by OrderNo");
        }

        /// <summary>
        /// 是否存在该表的记录
        /// </summary>
        public bool exist(Model.Jft_UpdateRecorder model, string Course)
        {
            // True when at least one row has the model's TableName; the other model fields are not
            // compared.
            return GetModelByTableName(model.TableName, Course).Rows.Count > 0;
        }

        public DataTable GetModelByTableName(string tbname, string Course)
        {
            return SqliteHelper.ExecuteDataSet("select * from Jft_UpdateRecorder where TableName=@TableName", new SQLiteParameter("@TableName", tbname));
        }

        public bool deleteById(int id, string Course)
        {
            // Matches on UId, so every row with that UId is removed. Returns false when none
            // matched.
            return SqliteHelper.ExecuteNonQuery("delete from Jft_UpdateRecorder where UId=@UId", new SQLiteParameter("@UId", id)) > 0;
        }

        /// <summary>
        /// Shared by insert and update, so the field list and both SQL texts must change together.
        /// </summary>
        private static SQLiteParameter[] Parameters(Model.Jft_UpdateRecorder model)
        {
            return new SQLiteParameter[] {
                new SQLiteParameter("@UId", model.UId),
                new SQLiteParameter("@TableName", model.TableName),
                new SQLiteParameter("@OrderNo", model.OrderNo),
                new SQLiteParameter("@UpdateTime", model.UpdateTime),
                new SQLiteParameter("@Enabled", model.Enabled),
                new SQLiteParameter("@ContentType", model.ContentType),
                new SQLiteParameter("@Name", model.Name)};
        }
    }
}
