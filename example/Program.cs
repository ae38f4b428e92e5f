/*
 * Runs the library end to end against a fresh local database. It points the database file and the
 * service folder at known places, reads the course list, stores the first course locally, records
 * three answers for one exam set and prints the counts that the record class reports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FENVEVIOUtility;
using SystemHelpLibrary;

namespace Example
{
    /// <summary>
    /// Uses the library as the exam-practice program does: a new course database, the course list
    /// from the service (its stand-in reads service/), one course kept, answers recorded and the
    /// wrong answers listed.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            // File.Delete does nothing when the file is missing. Removing the file means the first
            // query below builds a new database from the embedded schema.
            SqliteHelper.DataFile = Path.Combine(Path.GetTempPath(), "example-course.db");
            File.Delete(SqliteHelper.DataFile);
            UseWebService.DataFolder = Path.Combine(AppContext.BaseDirectory, "service");

            List<SystemHelpLibrary.Model.FENVEVIO_Class> courses = SystemHelpLibrary.BLL.FENVEVIO_Class.GetClass();
            foreach (SystemHelpLibrary.Model.FENVEVIO_Class c in courses)
            {
                Console.WriteLine("Course " + c.ClassId + ": " + c.ClassName + " (" + c.Sign + ", menu " + c.AppMenu + ")");
            }

            SystemHelpLibrary.BLL.FENVEVIO_Class course = new SystemHelpLibrary.BLL.FENVEVIO_Class();
            // courses[0] throws when the service returns no courses. The first array item is a
            // date string and the second is the course model.
            course.InsertClass(new object[] { DateTime.Now.ToString("yyyy-MM-dd"), courses[0] });
            Console.WriteLine("Stored course: " + course.GetModel().ClassName);

            SystemHelpLibrary.DAL.JFT_Record records = new SystemHelpLibrary.DAL.JFT_Record();
            records.InsertOneRecord(new SystemHelpLibrary.Model.JFT_Record { ResId = 101, Answer = "B", Status = 1, ExamId = "M01" });
            records.InsertOneRecord(new SystemHelpLibrary.Model.JFT_Record { ResId = 102, Answer = "C", Status = 3, IfRight = true, ExamId = "M01" });
            records.InsertOneRecord(new SystemHelpLibrary.Model.JFT_Record { ResId = 103, Answer = "A", Status = 1, ExamId = "M01" });
            Console.WriteLine("Answers recorded: " + records.GetRecordNum() + ", wrong answers: " + records.ErrorRecord());
        }
    }
}
