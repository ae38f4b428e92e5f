/*
 * Reads and writes rows of the JFT_Collection table through SqliteHelper, mapping each row to the
 * model with the same name. Exists and GetModel put the ID into the SQL text after doubling any
 * single quotes, while update, Insert and Delete pass the values as named parameters. The write
 * methods report success when at least one row was affected. GetModel reads the first matching row
 * and converts it with DataRowToModel.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;


using SystemHelpLibrary.Model;

namespace SystemHelpLibrary.DAL
{
    /// <summary>
    /// JFT_Collection
    /// </summary>
    public class JFT_Collection
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from JFT_Collection");
            // A null id is treated as an empty string, and each single quote is doubled so it
            // stays inside the literal; for example O'K becomes 'O''K'. SQLite reads == as plain
            // equality.
            strSql.Append(" where ID=='" + (id ?? string.Empty).Replace("'", "''") + "'");
            // The scalar count is converted to int, so any count of one or more returns true.
            return Convert.ToInt32(SqliteHelper.ExecuteScalar(strSql.ToString())) > 0;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetDataTable()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * FROM JFT_Collection ");
            return SqliteHelper.ExecuteDataSet(strSql.ToString());
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool update(SystemHelpLibrary.Model.JFT_Collection model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update JFT_Collection set ");
            strSql.Append("UserId=@UserId,");
            strSql.Append("ResId=@ResId,");
            strSql.Append("AddTime=@AddTime");
            strSql.Append(" where ID=@ID");
            // The parameters are bound by name, so their order in this array does not have to
            // match their order in the SQL.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ID", model.ID),
					new SQLiteParameter("@UserId", model.UserId),
					new SQLiteParameter("@ResId", model.ResId),
					new SQLiteParameter("@AddTime", model.AddTime)};

            int rows = SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
            // When no row has the given ID, zero rows are affected and the method returns false
            // rather than throwing.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Insert(SystemHelpLibrary.Model.JFT_Collection model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into JFT_Collection (");
            strSql.Append("ID,UserId,ResId,AddTime)");
            strSql.Append(" values (");
            strSql.Append("@ID,@UserId,@ResId,@AddTime)");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ID", model.ID),
					new SQLiteParameter("@UserId", model.UserId),
					new SQLiteParameter("@ResId", model.ResId),
					new SQLiteParameter("@AddTime", model.AddTime)};

            // If the insert affects no row, the method returns false.
            int rows = SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Delete from JFT_Collection ");
            strSql.Append(" where ID=@ID");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ID", id)};
            // Deleting an ID that does not exist affects zero rows and returns false.
            int rows = SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public SystemHelpLibrary.Model.JFT_Collection GetModel(string id)
        {
            StringBuilder strSql = new StringBuilder();
            // The quotes are escaped the same way as in Exists; here the single = compares the
            // same way as ==.
            strSql.Append("select * FROM JFT_Collection WHERE ID='" + (id ?? string.Empty).Replace("'", "''") + "'");
            DataTable dt = SqliteHelper.ExecuteDataSet(strSql.ToString());
            // If several rows share the ID, only the first returned row is used.
            if (dt != null && dt.Rows.Count > 0)
                return DataRowToModel(dt.Rows[0]);
            else
                return null;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public SystemHelpLibrary.Model.JFT_Collection DataRowToModel(DataRow dr)
        {
            SystemHelpLibrary.Model.JFT_Collection model = new SystemHelpLibrary.Model.JFT_Collection();
            // A null row gives a model with default values: the numbers are 0 and AddTime is null.
            if (dr != null)
            {
                // A NULL value in any integer column makes Convert.ToInt32 throw.
                model.ID = Convert.ToInt32(dr["ID"]);
                model.UserId = Convert.ToInt32(dr["UserId"]);
                model.ResId = Convert.ToInt32(dr["ResId"]);
                // AddTime is kept as text. A NULL value becomes an empty string.
                model.AddTime = dr["AddTime"].ToString();
            }
            return model;
        }
    }
}
