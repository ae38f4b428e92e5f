/*
 * Stores notes in the local SQLite table FENVEVIO_Note. Lookups, existence checks and deletes
 * match on ResId, while update matches on ID. Ids that are placed directly into SQL text are first
 * parsed to integers by ToId or ToIdList; all other values go in as SQLite parameters. The list
 * methods return ResIds as one comma-joined string, or "" when there are none.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data;
using Newtonsoft.Json;
using FENVEVIOUtility;
using SystemHelpLibrary;
using SystemHelpLibrary.Model;

namespace SystemHelpLibrary.DAL
{
    /// <summary>
    /// 数据访问类:FENVEVIO_Note
    /// </summary>
    public class FENVEVIO_Note
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string id)
        {
            // ToId maps unparsable input to 0, so an id such as "abc" checks for ResId=0.
            string sql = "select count(id) from FENVEVIO_Note where  ResId=" + ToId(id);
            int count = Convert.ToInt32(SqliteHelper.ExecuteScalar(sql));
            if (count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 返回笔记ID列表
        /// </summary>
        /// <param name="ids">资源ids</param>
        public string GetIDByIDs(string ids)
        {
            // ToIdList keeps only the pieces that parse as integers, so " 3, x,7" becomes "3,7".
            string sql = @"select ResId from FENVEVIO_Note where ResId in (" + ToIdList(ids) + ")";
            DataTable dt = SqliteHelper.ExecuteDataSet(sql);
            if (dt.Rows.Count > 0)
            {
                string id = dt.Rows[0]["ResId"].ToString();
                // Starting from row 0 avoids a leading or trailing comma, so rows 4 and 9 give
                // "4,9". There is no ORDER BY, so the order is whatever SQLite returns.
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    id = id + "," + dt.Rows[i]["ResId"].ToString();
                }
                return id;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool update(Model.JFT_Note model)
        {
            // ID is both assigned and used as the key, so it never changes. The method returns
            // true only if at least one row with that ID was updated.
            string strSql = @"update FENVEVIO_Note set ID=@ID,UserId=@UserId,ResId=@ResId,AddTime=@AddTime,Notes=@Notes where ID=@ID";

            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ID", model.ID),
					new SQLiteParameter("@UserId", model.UserId),
					new SQLiteParameter("@ResId", model.ResId),
					new SQLiteParameter("@AddTime", model.AddTime),
					new SQLiteParameter("@Notes", model.Notes)};
            return SqliteHelper.ExecuteNonQuery(strSql, parameters) > 0;

        }


        /// <summary>
        /// 获取笔记单元id列表
        /// </summary>
        public string GetNoteIDs()
        {
            string sql = @"select ResId from FENVEVIO_Note";
            DataTable dt = SqliteHelper.ExecuteDataSet(sql);
            if (dt.Rows.Count > 0)
            {
                string id = dt.Rows[0]["ResId"].ToString();
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    id = id + "," + dt.Rows[i]["ResId"].ToString();
                }
                return id;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Insert(Model.JFT_Note model)
        {
            // ID is not supplied, so its value is left to the table definition.
            string strSql = @"insert into FENVEVIO_Note (UserId,ResId,AddTime,Notes) values (@UserId,@ResId,@AddTime,@Notes)";

            SQLiteParameter[] parameters = {
					new SQLiteParameter("@UserId", model.UserId),
					new SQLiteParameter("@ResId", model.ResId),
					new SQLiteParameter("@AddTime", model.AddTime),
					new SQLiteParameter("@Notes", model.Notes)};
            return SqliteHelper.ExecuteNonQuery(strSql, parameters) > 0;

        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string id)
        {

            // Removes every note with this ResId, not just one row. The id is bound as a string
            // parameter rather than parsed by ToId. Returns false when nothing matched.
            string strSql = "delete from  FENVEVIO_Note where ResId=@ResId";
            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@ResId", id)};

            return SqliteHelper.ExecuteNonQuery(strSql, parameters) > 0;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.JFT_Note GetModel(string id)
        {

            // Only the first matching row is mapped. The method returns null when no note has this
            // ResId.
            string strSql = @"select * from FENVEVIO_Note  where ResId=" + ToId(id);
            DataTable dt = SqliteHelper.ExecuteDataSet(strSql);
            if (dt != null && dt.Rows.Count > 0)
            {
                return DataRowToModel(dt.Rows[0]);
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        public Model.JFT_Note DataRowToModel(DataRow dr)
        {
            // A null row yields an empty model rather than null. A NULL in ID, UserId or ResId
            // makes Convert.ToInt32 throw.
            Model.JFT_Note model = new Model.JFT_Note();
            if (dr != null)
            {
                model.ID = Convert.ToInt32(dr["ID"]);
                model.UserId = Convert.ToInt32(dr["UserId"]);
                model.ResId = Convert.ToInt32(dr["ResId"]);
                model.AddTime = dr["AddTime"].ToString();
                model.Notes = dr["Notes"].ToString();
            }
            return model;
        }

        /// <summary>
        /// 将资源id转换为整数
        /// </summary>
        private static int ToId(string id)
        {
            int value;
            // TryParse sets value to 0 on failure, so null, "" and "12a" all become 0.
            int.TryParse(id, out value);
            return value;
        }

        /// <summary>
        /// 将逗号分隔的资源ids转换为整数列表
        /// </summary>
        private static string ToIdList(string ids)
        {
            List<string> list = new List<string>();
            if (!string.IsNullOrEmpty(ids))
            {
                foreach (string s in ids.Split(','))
                {
                    int value;
                    // Each piece is trimmed before parsing, so spaces around commas are accepted.
                    // Writing value back with ToString normalises the text, so "007" becomes "7".
                    if (int.TryParse(s.Trim(), out value))
                    {
                        list.Add(value.ToString());
                    }
                }
            }
            return string.Join(",", list.ToArray());
        }
    }
}
