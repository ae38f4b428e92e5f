using System.Data;
using SystemHelpLibrary.Model;
using SystemHelpLibrary.DAL;


namespace SystemHelpLibrary.BLL
{
    /// <summary>
    /// Stateless pass-through to the collection data layer; each call creates its own data-layer
    /// object, so no state is shared between calls.
    /// </summary>
    public class JFT_Collection
    {
        /// <summary>
        /// 是否存在
        /// </summary> 
        /// <param name="id"></param>
        /// <returns></returns> 
        public bool Exists(string id) {
            // Entries are keyed by a string id here, unlike the integer ids used for update
            // records.
            return new SystemHelpLibrary.DAL.JFT_Collection().Exists(id);
        }
        
        /// <summary>
        /// 得到表数据
        /// </summary> 
        /// <returns></returns> 
        public DataTable GetDataTable() {
             // Returns the data layer's table unchanged, with no conversion to models.
             return new SystemHelpLibrary.DAL.JFT_Collection().GetDataTable();
        }
        
        /// <summary>
        ///  更新一条数据
        /// </summary> 
        /// <param name="model"></param>
        /// <returns></returns> 
        public bool update(SystemHelpLibrary.Model.JFT_Collection model) {
            return new SystemHelpLibrary.DAL.JFT_Collection().update(model);
        }
        
        /// <summary>
        /// 增加一条数据
        /// </summary> 
        /// <param name="model"></param>
        /// <returns></returns> 
        public bool Insert(SystemHelpLibrary.Model.JFT_Collection model) {
            return new SystemHelpLibrary.DAL.JFT_Collection().Insert(model);
        }
        
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns> 
        public bool Delete(string id) {
            return new SystemHelpLibrary.DAL.JFT_Collection().Delete(id);
        }
        
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns> 
        public SystemHelpLibrary.Model.JFT_Collection GetModel(string id) {
            // Whatever the data layer returns for an unknown id is passed straight to the caller.
            return new SystemHelpLibrary.DAL.JFT_Collection().GetModel(id);
        }
        

    }
}
