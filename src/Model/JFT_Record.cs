/*
 * Plain data holder for one answer record. Program fills ResId, Answer, Status, IfRight and ExamId
 * for each answered problem; when left unset, IfRight is false and the numbers are 0.
 */
namespace SystemHelpLibrary.Model
{
    /// <summary>
    /// JFT_Record:实体类
    /// </summary>
    public class JFT_Record
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public int ResId { get; set; }
        public string AddTime { get; set; }
        public int Totals { get; set; }
        public int ClassId { get; set; }
        public int Status { get; set; }
        public string Answer { get; set; }
        public bool IfRight { get; set; }
        public int SessionId { get; set; }
        public string ExamId { get; set; }
        public int Wrongs { get; set; }
        public int KnowId { get; set; }
    }
}
