/*
 * Plain fields linking an exam number and problem type to a match exam number.
 */
namespace SystemHelpLibrary.Model
{
    public class JFT_Match
    {
        public int Id;
        public string ExamNumber;
        public int ProblemTypeId;
        public string MatchExamNumber;
    }
}
