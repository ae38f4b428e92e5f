/*
 * Thin business layer for notes: each method creates a new DAL.FENVEVIO_Note and returns whatever
 * its matching method returns. It adds no checks, caching or error handling, so any exception from
 * the data layer reaches the caller. No state is kept between calls, so they need no particular
 * order.
 */
using SystemHelpLibrary.Model;
using SystemHelpLibrary.DAL;

namespace SystemHelpLibrary.BLL
{
    public class JFT_Note
    {
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Exsits(string id)
        {
            return new DAL.FENVEVIO_Note().Exists(id);
        }

        /// <summary>
        /// 修改
        /// </summary>
        public bool update(Model.JFT_Note model)
        {
            return new DAL.FENVEVIO_Note().update(model);
        }


        /// <summary>
        /// 插入
        /// </summary>
        public bool Insert(Model.JFT_Note model)
        {
            return new DAL.FENVEVIO_Note().Insert(model);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public bool Delete(string id)
        {
            return new DAL.FENVEVIO_Note().Delete(id);
        }

        /// <summary>
        /// 返回一条记录
        /// </summary>
        public Model.JFT_Note GetModel(string id)
        {
            return new DAL.FENVEVIO_Note().GetModel(id);
        }

        /// <summary>
        /// 返回单题id
        /// </summary>
        public string GetIDByIDs(string ids)
        {
            // The ids string is passed through as given, with no parsing here.
            return new DAL.FENVEVIO_Note().GetIDByIDs(ids);
        }

    }
}
