/*
 * Plain data holder for one JFT_Collection row, with its time kept as text rather than a DateTime.
 */
namespace SystemHelpLibrary.Model
{
    /// <summary>
    /// JFT_Collection:实体类
    /// </summary>
    public class JFT_Collection
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public int ResId { get; set; }
        public string AddTime { get; set; }
    }
}
