/*
 * Plain data holder for one update-record row. The DAL uses TableName as the key for update and
 * exist, and UId for delete.
 */
namespace SystemHelpLibrary.Model
{
    /// <summary>
    /// Jft_UpdateRecorder:实体类
    /// </summary>
    public class Jft_UpdateRecorder
    {
        public int UId { get; set; }
        public string TableName { get; set; }
        public int OrderNo { get; set; }
        public string UpdateTime { get; set; }
        public bool Enabled { get; set; }
        public int ContentType { get; set; }
        public string Name { get; set; }
    }
}
