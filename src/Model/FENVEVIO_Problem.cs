/*
 * Plain data holder for one problem record, serving as both the typed result and the update
 * argument of the problem business methods. It has only public fields and no validation, so unset
 * members keep their C# default values.
 */
namespace SystemHelpLibrary.Model
{
    public class FENVEVIO_Problem
    {
        public int Id;
        public string ExamStrID;
        public string UpdateTime;
        public int ParentId;
        public float Score;
        public int Level;
        public int ProblemTypeId;
        public string Title;
        public string ExamAnalysis;
        public int OrderNo;
        public int KnowId;
        public string Answers;
        public int UpId;
        public string TypeName;
        public string Options;
        public string vid;
        public string Attr;
        public string StandardCalc;
        public string Years;
        public string ProFile;
    }
}
