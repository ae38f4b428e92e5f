/*
 * Checks the course layer against the local database and a service reply file. The tests cover
 * parsing the course list two ways, storing, updating and reading the local course, clearing a
 * refused serial, and storing the exam date. They read values back through GetModel or a direct
 * query to see what was actually stored.
 */
using System.Collections.Generic;
using Xunit;

namespace SystemHelpLibrary.Tests
{
    public class CourseTests : TestDatabase
    {
        // Two courses as the service sends them; the first name is URL-encoded.
        private const string Reply = "[{\"id\":\"12\",\"class_name\":\"%E4%BC%9A%E8%AE%A1\",\"up_class\":\"3\",\"appControlFile\":\"ctl12.xml\",\"sign\":\"kj\",\"app_menu\":\"1,2,3\"}," +
            "{\"id\":\"15\",\"class_name\":\"Law\",\"up_class\":\"4\",\"appControlFile\":\"ctl15.xml\",\"sign\":\"fl\",\"app_menu\":\"4\"}]";

        /// <summary>
        /// Both courses must come back in reply order, with the string ids "12" and "3" turned into
        /// ints and the first name URL-decoded.
        /// </summary>
        private static void AssertCourses(List<Model.FENVEVIO_Class> list)
        {
            Assert.Equal(2, list.Count);
            Assert.Equal(new object[] { 12, "会计", 3, "ctl12.xml", "kj", "1,2,3" },
                new object[] { list[0].ClassId, list[0].ClassName, list[0].UpClass, list[0].AppControlFile, list[0].Sign, list[0].AppMenu });
            Assert.Equal(new object[] { 15, "Law", 4, "ctl15.xml", "fl", "4" },
                new object[] { list[1].ClassId, list[1].ClassName, list[1].UpClass, list[1].AppControlFile, list[1].Sign, list[1].AppMenu });
        }

        [Fact]
        public void GetClassReadsTheServiceCourseList()
        {
            // The reply is given to ServiceFile under the course-list name classes.json before
            // GetClass reads it.
            ServiceFile("classes.json", Reply);
            AssertCourses(BLL.FENVEVIO_Class.GetClass());
        }

        [Fact]
        public void CreateModelParsesTheSameReplyByHand()
        {
            AssertCourses(new BLL.json_Class().CreateModel(Reply));
        }

        private static Model.FENVEVIO_Class Course()
        {
            return new Model.FENVEVIO_Class { ClassId = 12, ClassName = "会计", UpClass = 3, ClassInfo = "info", ClassIntro = "intro", AppMenu = "1,2", OrderNo = 5, ClassType = "t", IfMod = 1, Sign = "kj", version = "1.0", AppControlFile = "ctl12.xml" };
        }

        [Fact]
        public void LocalCourseIsStoredUpdatedAndRead()
        {
            BLL.FENVEVIO_Class bll = new BLL.FENVEVIO_Class();
            Assert.False(bll.SelectClass());
            Assert.True(bll.InsertClass(new object[] { "2026-12-13", Course() }));
            Assert.True(bll.SelectClass());

            Model.FENVEVIO_Class model = bll.GetModel();
            // Read back after the insert, ClassIntro and SN are expected to be empty even though
            // ClassIntro was set, while every other field keeps its value.
            Assert.Equal(new object[] { 12, "会计", 3, "info", "", "1,2", 5, "t", 1, "kj", "1.0", "ctl12.xml", "" },
                new object[] { model.ClassId, model.ClassName, model.UpClass, model.ClassInfo, model.ClassIntro, model.AppMenu, model.OrderNo, model.ClassType, model.IfMod, model.Sign, model.version, model.AppControlFile, model.SN });

            model.AppMenu = "9";
            model.SN = "SN-1";
            // The three updates run in this order. The final read expects AppMenu and SN from
            // UpdateClass, version from UpdateVersion, and ClassInfo emptied by UpdateClassInfo.
            Assert.True(bll.UpdateClass(model));
            Assert.True(bll.UpdateVersion("2.0"));
            Assert.True(bll.UpdateClassInfo());
            model = bll.GetModel();
            Assert.Equal(new[] { "9", "SN-1", "2.0", "" }, new[] { model.AppMenu, model.SN, model.version, model.ClassInfo });
        }

        [Fact]
        public void CheckSnClearsARefusedSerialAndKeepsTheCourse()
        {
            BLL.FENVEVIO_Class bll = new BLL.FENVEVIO_Class();
            Model.FENVEVIO_Class model = Course();
            bll.InsertClass(new object[] { "2026-12-13", model });
            model.SN = "SN-1";
            bll.UpdateClass(model);

            // The service's CheckSnExists returns false for every serial, so CheckSn is expected
            // to blank SN while the other course fields stay.
            bll.CheckSn(bll.GetModel());

            model = bll.GetModel();
            Assert.Equal("", model.SN);
            Assert.Equal(new[] { "会计", "1,2", "info" }, new[] { model.ClassName, model.AppMenu, model.ClassInfo });
        }

        [Fact]
        public void SetExamTimeStoresTheDate()
        {
            Assert.True(new BLL.FENVEVIO_Class().SetExamTime("2027-06-01"));
            // The date is read straight from f_sys_param by the parameter id and org code that the
            // library writes.
            Assert.Equal("2027-06-01", SqliteHelper.ExecuteScalar("select sysparvalue from f_sys_param where sysparid='2006100315231005' and sysorgcode=0"));
        }
    }
}
