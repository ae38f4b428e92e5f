// Stand-in for the course web service, which can't be had here. It answers from the files in
// DataFolder: classes.json (the course list reply) and, in a folder per course, exams.json (the
// course's exam sets) and updaterecorder.json (its update-record reply). CheckSnExists stands for
// the licence server and always refuses.
using System.Data;
using System.IO;
using Newtonsoft.Json;

namespace FENVEVIOUtility
{
    public static class UseWebService
    {
        /// <summary>
        /// The folder that holds the service's data.
        /// </summary>
        public static string DataFolder { get; set; } = "service";

        public static string GetClassList() => File.ReadAllText(Path.Combine(DataFolder, "classes.json"));

        public static bool CheckSnExists(string sn) => false;

        public static DataTable GetExamListByCourseName(string CourseName) =>
            JsonConvert.DeserializeObject<DataTable>(File.ReadAllText(Path.Combine(DataFolder, CourseName, "exams.json")));

        public static string GetUpdateRecorderByCourseName(string CourseName) =>
            File.ReadAllText(Path.Combine(DataFolder, CourseName, "updaterecorder.json"));
    }
}
