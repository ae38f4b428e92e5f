/*
 * Compares one course's update records from a server with the locally stored ones, and copies
 * server records into local storage. GetServerModel takes a string from the data layer,
 * URL-decodes it with FileManage.MyUrlDeCode and deserializes it as a JSON list of models.
 * selectModels reads local rows and maps each one through DataRowToModel. CompareWithServer uses
 * both lists to keep the server records whose table is missing locally or whose UpdateTime is
 * later. InsertServerModels uses the shared dal field, while most other methods build a new
 * data-layer object on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SystemHelpLibrary.Model;
using SystemHelpLibrary.DAL;
using System.Data;
using Newtonsoft.Json;
using FENVEVIOUtility;
using Jft_UpdateRecorderModel = SystemHelpLibrary.Model.Jft_UpdateRecorder;
namespace SystemHelpLibrary.BLL
{
    public class Jft_UpdateRecorder
    {
        /// <summary>
        /// Created once in the constructor and used by GetServerModel and InsertServerModels.
        /// </summary>
        private SystemHelpLibrary.DAL.Jft_UpdateRecorder dal;                // 引用数据访问层

		public Jft_UpdateRecorder()
		{
			dal = new SystemHelpLibrary.DAL.Jft_UpdateRecorder();
		}
		
		/// <summary>
		/// 查询 服务器比本地要新的模型
		/// </summary>
		/// <returns></returns>
		public List<Jft_UpdateRecorderModel> CompareWithServer(string CourseName)
		{
			List<Jft_UpdateRecorderModel> newModels = new List<Jft_UpdateRecorderModel>();
			List<Jft_UpdateRecorderModel> cmpModels = GetServerModel(CourseName);
			List<Jft_UpdateRecorderModel> localModels = selectModels(CourseName);

			// With no server records, the empty server list is returned as it is.
			if (cmpModels.Count == 0)
			{
				return cmpModels;
			}

			// With no local records, every server record counts as newer.
			if (localModels.Count == 0)
			{
				return cmpModels;
			}
			DateTime cmp;
			DateTime local;

			// Pairs every server record with every local record; a table name appearing twice
			// locally with older times adds the server record more than once. A table with no
			// local record is new.
			foreach (Jft_UpdateRecorderModel a in cmpModels)
			{
				if (!localModels.Exists(b => b.TableName == a.TableName))
				{
					newModels.Add(a);
				}
				foreach (Jft_UpdateRecorderModel b in localModels)
				{
					// UpdateTime is held as a string and parsed here with the current culture, so
					// a value that cannot be parsed throws FormatException.
					cmp = Convert.ToDateTime(a.UpdateTime);
					local = Convert.ToDateTime(b.UpdateTime);

					//服务器上的时间比本地要新，同时名和表相同
					if (a.TableName == b.TableName && cmp>local)
					{
						newModels.Add(a);
					}
				}
			}

			return newModels;
		}
		
		/// <summary>
		/// 解析文件内容
		/// </summary>
		/// <param name="CourseName"></param>
		/// <returns></returns>
        public List<Jft_UpdateRecorderModel>GetServerModel(string CourseName)
        {
			string o = dal.GetServerUpdateRecorder(CourseName);
			o = FileManage.MyUrlDeCode(o);
			return JsonConvert.DeserializeObject<List<Jft_UpdateRecorderModel>>(o);
        }
		
		public bool InsertServerModels(string CourseName)
		{
			List<Jft_UpdateRecorderModel> list = GetServerModel(CourseName);
			int Count=0;
			
			foreach (Jft_UpdateRecorderModel v in list)
			{
				// Adds up the row counts returned by the data layer; for example, three records
				// that each return 1 give 3, which matches list.Count, so the method returns true.
				Count += dal.insert(v, CourseName);
			}
			
			return (Count == list.Count);
		}
		

		/// 增加一条数据
		public bool insert(Jft_UpdateRecorderModel model, string Course)
		{
			// Turns the data layer's row count into a success flag: a count of 1 or more gives
			// true.
			return new SystemHelpLibrary.DAL.Jft_UpdateRecorder().insert(model, Course) > 0;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
		public bool update(Jft_UpdateRecorderModel model, string Course)
		{
			return new SystemHelpLibrary.DAL.Jft_UpdateRecorder().update(model, Course);
		}
		/// <summary>
		/// 查询
		/// </summary>
		/// <returns></returns>
		public DataTable select(string Course)
		{
			return new SystemHelpLibrary.DAL.Jft_UpdateRecorder().select(Course);
		}
		public List<Jft_UpdateRecorderModel> selectModels(string Course)
		{
			List<Jft_UpdateRecorderModel> listModel = new List<Jft_UpdateRecorderModel>();
			DataTable dt = select(Course);

			foreach (DataRow oRow in dt.Rows)
			{
				listModel.Add(DataRowToModel(oRow));
			}
			return listModel;
		}
			
		/// <summary>
		/// 检测是否存在
		/// </summary>
		/// <returns></returns>
		public bool exist(Jft_UpdateRecorderModel model, string Course)
		{
			return new SystemHelpLibrary.DAL.Jft_UpdateRecorder().exist(model, Course);
		}

		public Jft_UpdateRecorderModel GetModelByTableName(string tbname, string Course)
		{
			Jft_UpdateRecorderModel model = new Jft_UpdateRecorderModel();
			DataTable dt = new SystemHelpLibrary.DAL.Jft_UpdateRecorder().GetModelByTableName(tbname, Course);
			// Only the first matching row is used, and with no match a default-constructed model
			// is returned instead of null.
			if(dt.Rows.Count>0)
			{
				model = DataRowToModel(dt.Rows[0]);
			}
			return model;
		}
		/// <summary>
		/// 根据id删除一条数据
		/// </summary>
		/// <returns></returns>
		public bool deleteById(int id, string Course) {
			return new SystemHelpLibrary.DAL.Jft_UpdateRecorder().deleteById(id, Course);
		}

		private Jft_UpdateRecorderModel DataRowToModel(DataRow dr)
		{
		    Jft_UpdateRecorderModel model = new Jft_UpdateRecorderModel();
			
			// Each column is read through ToString and then parsed, so a DBNull value (empty
			// string) or non-numeric text makes int.Parse or bool.Parse throw.
			model.UId = int.Parse(dr["UId"].ToString());
			model.TableName = dr["TableName"].ToString();
			model.OrderNo = int.Parse(dr["OrderNo"].ToString());
			model.UpdateTime = dr["UpdateTime"].ToString();
			model.Enabled = bool.Parse(dr["Enabled"].ToString());
			model.ContentType = int.Parse(dr["ContentType"].ToString());
			model.Name = dr["Name"].ToString();

			return model;
		}
 
    } // BLL end
}
