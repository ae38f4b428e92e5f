using FENVEVIOUtility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using SystemHelpLibrary.DAL;
using SystemHelpLibrary.Model;

namespace SystemHelpLibrary.BLL
{
    /// <summary>
    /// 课程类
    /// </summary>
    public class FENVEVIO_Class
    {
        /// <summary>
        /// 校验SN是否存在，不存在时清空本地SN
        /// </summary>
        /// <param name="model">Model.</param>
        public void CheckSn(Model.FENVEVIO_Class model)
        {
            var d = new DAL.FENVEVIO_Class();
            // A false reply from the service is treated as an unknown serial, so the local copy is
            // cleared.
            if (!d.CheckSn(model.SN))
            {
                // Blank rather than null, so the stored column holds an empty string and the table
                // row keeps the rest of the model's fields.
                model.SN = "";
                // The update has no WHERE clause, so this rewrites every course row with this
                // model's info, menu, type and serial.
                d.UpdateClass(model);
            }
        }

        /// <summary>
        /// 获取课程列表
        /// </summary>
        /// <returns></returns>
        public static List<Model.FENVEVIO_Class> GetClass()
        {
            string json = new DAL.FENVEVIO_Class().GetClass();
            // The reply is URL-decoded before parsing; a null or unparsable reply leaves the
            // deserializer returning null or throwing, and this method passes that on.
            json = FileManage.MyUrlDeCode(json);
            return JsonConvert.DeserializeObject<List<Model.FENVEVIO_Class>>(json);
        }
        //添加课程列表
        public bool InsertClass(object obj) => new DAL.FENVEVIO_Class().InsertClass(obj);

        /// <summary>
        /// 更新课程信息
        /// </summary>
        /// <returns>The class.</returns>
        /// <param name="model">Model.</param>
        public bool UpdateClass(Model.FENVEVIO_Class model) => new DAL.FENVEVIO_Class().UpdateClass(model);

        /// <summary>
        /// 在启动时，更正class中的学习信息
        /// </summary>
        /// <returns></returns>
        public bool UpdateClassInfo() => new DAL.FENVEVIO_Class().UpdateClassInfo();
            

        /// <summary>
        /// 更新版本信息
        /// </summary>
        /// <returns>The version.</returns>
        /// <param name="ver">Ver.</param>
        public bool UpdateVersion(string ver) => new DAL.FENVEVIO_Class().UpdateVersion(ver);


        /// <summary>
        /// 判断是否存在有效的课程数据
        /// </summary>
        /// <returns><c>true</c>, if class was selected, <c>false</c> otherwise.</returns>
        public bool SelectClass() => new DAL.FENVEVIO_Class().SelectClass();
            

        /// <summary>
        /// 返回课程信息
        /// </summary>
        /// <returns>The model.</returns>
        public Model.FENVEVIO_Class GetModel() => new DAL.FENVEVIO_Class().GetModel();
            

        /// <summary>
        /// 设置考试日期
        /// </summary>
        /// <returns><c>true</c>, if exam time was set, <c>false</c> otherwise.</returns>
        /// <param name="strDate">String date.</param>
        public bool SetExamTime(string strDate) =>  new DAL.FENVEVIO_Class().SetExamTime(strDate);
            
    }
}
