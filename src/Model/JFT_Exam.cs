/*
 * Plain data holder for one JFT_Exam row. It has no behaviour, and UpdateTime stays a string, so
 * any date parsing is left to the code that reads it.
 */
namespace SystemHelpLibrary.Model
{
    /// <summary>
    /// JFT_Exam:实体类
    /// </summary>
    public class JFT_Exam
    {
        public int Id { get; set; }
        public int TyleId { get; set; }
        public string UpdateTime { get; set; }
        public string ExamName { get; set; }
        public int TotalProb { get; set; }
        public int OrderNo { get; set; }
        public string Content { get; set; }
        public int Time { get; set; }
        public int Goal { get; set; }
        public int Times { get; set; }
        public string Number { get; set; }
    }
}
