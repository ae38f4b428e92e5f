/*
 * Plain data holder: four public fields and no logic.
 */
namespace SystemHelpLibrary.Model
{
    public class FENVEVIOProblemFeedBack
    {
        public int Id;
        public string CourseSign;
        public int ResID;
        public string FeedBack;
    }
}
