/*
 * Reaches course data in two places: the web service, through UseWebService, for the course list
 * and SN checks; and the local SQLite table FENVEVIO_Class, through SqliteHelper. The local
 * methods treat that table as holding one course, since updates carry no WHERE clause and GetModel
 * maps only the first row. Apart from GetModel and the two web calls, each method catches any
 * exception and reports it as false. SetExamTime writes a different table, f_sys_param.
 */
using FENVEVIOUtility;
using System;
using System.Data;
using System.Data.SQLite;

namespace SystemHelpLibrary.DAL
{
    public class FENVEVIO_Class
    {

        #region 考霸大队科目信息================
        public string GetClass() => UseWebService.GetClassList();
            

        /// <summary>
        /// 判断SN是否存在
        /// </summary>
        /// <returns><c>true</c>, if sn was checked, <c>false</c> otherwise.</returns>
        /// <param name="sn">Sn.</param>
        public bool CheckSn(string sn) => UseWebService.CheckSnExists(sn);
        #endregion

        #region 本地数据库操作================
        /// <summary>
        /// 添加科目信息
        /// </summary>
        /// <returns><c>true</c>, if class was inserted, <c>false</c> otherwise.</returns>
        /// <param name="obj">Object.</param>
        public bool InsertClass(object obj)
        {
            // obj must be an object[] holding the update time at index 0 and the model at index 1.
            // A wrong shape throws here, before the try block, so it is not turned into false.
            object[] param = (object[])obj;
            object updateTime = param[0];
            Model.FENVEVIO_Class model = (Model.FENVEVIO_Class)param[1];
            // ClassIntro is always stored as an empty string, whatever the model held.
            model.ClassIntro = "";
            try
            {
                string sql = @"insert into FENVEVIO_Class(ClassId,ClassName,UpClass,ClassInfo,ClassIntro,AppMenu,OrderNo,ClassType,IfMod,Sign,version,AppControlFile,UpdateTime) 
                    values(@ClassId,@ClassName,@UpClass,@ClassInfo,@ClassIntro,@AppMenu,@OrderNo,@ClassType,@IfMod,@Sign,@version,@AppControlFile,@UpdateTime)";
                // The array order differs from the column list. The values are bound by their @
                // names, so the order here does not matter.
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@ClassId", model.ClassId),
					new SQLiteParameter("@ClassName", model.ClassName),
                    new SQLiteParameter("@UpClass", model.UpClass),
                    new SQLiteParameter("@UpdateTime",updateTime),
                    new SQLiteParameter("@ClassInfo",model.ClassInfo),
                    new SQLiteParameter("@ClassIntro",model.ClassIntro),
                    new SQLiteParameter("@AppMenu",model.AppMenu),
                    new SQLiteParameter("@OrderNo",model.OrderNo),
                    new SQLiteParameter("@ClassType",model.ClassType),
                    new SQLiteParameter("@IfMod",model.IfMod),
                    new SQLiteParameter("@Sign",model.Sign),
                    new SQLiteParameter("@version",model.version),
                    new SQLiteParameter("@AppControlFile",model.AppControlFile)};
                // Any exception during execution is caught below and returned as false, so callers
                // cannot tell one kind of failure from another.
                SqliteHelper.ExecuteNonQuery(sql, parameters);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 更新课程信息
        /// </summary>
        /// <returns>The class.</returns>
        /// <param name="model">Model.</param>
		public bool UpdateClass( Model.FENVEVIO_Class model )
		{
            try
            {
                // No WHERE clause: every row in FENVEVIO_Class gets these values, which fits a
                // table expected to hold one course row.
                string sql = @"update FENVEVIO_Class set ClassInfo=@ClassInfo,ClassIntro=@ClassIntro,AppMenu=@AppMenu,ClassType=@ClassType,SN=@SN";
                // Only these five columns change. ClassId, ClassName, UpClass, Sign, version and
                // AppControlFile keep their stored values.
                SQLiteParameter[] parameters = {
                    new SQLiteParameter("@ClassInfo",model.ClassInfo),
                    new SQLiteParameter("@ClassIntro",model.ClassIntro),
                    new SQLiteParameter("@AppMenu",model.AppMenu),
                    new SQLiteParameter("@ClassType",model.ClassType),
                    new SQLiteParameter("@SN",model.SN)};
                SqliteHelper.ExecuteNonQuery(sql, parameters);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 在启动时，更正class中的学习信息
        /// </summary>
        /// <returns></returns>
        public bool UpdateClassInfo()
        {
            try
            {
                // Sets ClassInfo to an empty string on every row and leaves all other columns
                // alone.
                string sql = @"update FENVEVIO_Class set ClassInfo=@ClassInfo";
                SQLiteParameter[] parameters = {
                    new SQLiteParameter("@ClassInfo","")};
                SqliteHelper.ExecuteNonQuery(sql, parameters);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 更新版本信息
        /// </summary>
        /// <returns>The version.</returns>
        /// <param name="ver">Ver.</param>
		public bool UpdateVersion( string ver )
		{
            try
            {
                // As in UpdateClass, there is no WHERE clause, so every row receives the same
                // version string.
                string sql = @"update FENVEVIO_Class set version=@version";
                SQLiteParameter[] parameters = {
                    new SQLiteParameter("@version",ver)};
                SqliteHelper.ExecuteNonQuery(sql, parameters);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// 判断是否存在有效的课程数据
        /// </summary>
        /// <returns><c>true</c>, if class was selected, <c>false</c> otherwise.</returns>
		public bool SelectClass()
		{
            try
            {
                string sql = "select count(*) from FENVEVIO_Class";
                // count(*) yields one scalar, so 1 or more gives true and 0 gives false. An error,
                // such as a missing table, also gives false.
                return Convert.ToInt32(SqliteHelper.ExecuteScalar(sql)) > 0;
            }
            catch (Exception)
            {
                return false;
            }
		}

        /// <summary>
        /// 返回课程信息
        /// </summary>
        /// <returns>The model.</returns>
		public Model.FENVEVIO_Class GetModel()
		{
            Model.FENVEVIO_Class model = new Model.FENVEVIO_Class();
            // All rows are read but only row 0 is mapped. With no rows, a model with default field
            // values is returned rather than null, so SelectClass is the way to test for an empty
            // table.
            string sql = @"select * from FENVEVIO_Class";
            DataTable dt = SqliteHelper.ExecuteDataSet(sql);
            if (dt.Rows.Count > 0)
            {
                // There is no try block here. Convert.ToInt32 throws on a NULL in ClassId,
                // UpClass, OrderNo or IfMod, and that exception reaches the caller. NULL string
                // columns become "" through DBNull.ToString().
                model.ClassId = Convert.ToInt32(dt.Rows[0]["ClassId"]);
                model.ClassName = dt.Rows[0]["ClassName"].ToString();
                model.UpClass = Convert.ToInt32(dt.Rows[0]["UpClass"]);
                model.ClassIdStr = dt.Rows[0]["ClassIdStr"].ToString();
                model.ClassInfo = dt.Rows[0]["ClassInfo"].ToString();
                model.ClassIntro = dt.Rows[0]["ClassIntro"].ToString();
                model.AppMenu = dt.Rows[0]["AppMenu"].ToString();
                model.OrderNo = Convert.ToInt32(dt.Rows[0]["OrderNo"]);
                model.ClassType = dt.Rows[0]["ClassType"].ToString();
                model.IfMod = Convert.ToInt32(dt.Rows[0]["IfMod"]);
                model.Sign = dt.Rows[0]["Sign"].ToString();
                model.SN = dt.Rows[0]["SN"].ToString();
                model.AppControlFile = dt.Rows[0]["AppControlFile"].ToString();
                model.version = dt.Rows[0]["version"].ToString();
            }
            return model;
		}

        /// <summary>
        /// 设置考试日期
        /// </summary>
        /// <returns><c>true</c>, if exam time was set, <c>false</c> otherwise.</returns>
        /// <param name="strDate">String date.</param>
		public bool SetExamTime( string strDate )
		{
            try
            {
                // Targets one fixed parameter row, chosen by sysparid and sysorgcode 0, and stores
                // strDate exactly as given. If no row matches, nothing changes and the method
                // still returns true.
                string sql = "update f_sys_param set sysparvalue=@sysparvalue where sysparid='2006100315231005' and sysorgcode=0";
                SQLiteParameter[] parameters = {
                    new SQLiteParameter("@sysparvalue",strDate)};
                SqliteHelper.ExecuteNonQuery(sql, parameters);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

    }
}
