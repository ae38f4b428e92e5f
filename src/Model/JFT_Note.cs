namespace SystemHelpLibrary.Model
{
    /// <summary>
    /// JFT_Note:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class JFT_Note
    {
        /// <summary>
        /// ID_Identity
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// UserId
        /// </summary>
        public int UserId { get; set; }
        /// <summary>
        /// ResId
        /// </summary>
        public int ResId { get; set; }
        /// <summary>
        /// AddTime
        /// </summary>
        public string AddTime { get; set; }
        /// <summary>
        /// Notes
        /// </summary>
        public string Notes { get; set; }
    }
}
