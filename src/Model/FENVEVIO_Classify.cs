/*
 * A plain data record made only of public int, string and bool fields, with no methods or checks.
 * Other code fills and reads the fields directly.
 */
using System;

namespace SystemHelpLibrary.Model
{
    public class FENVEVIO_Classify
    {
        public int Id;
        public int ParentId;
        public int Type;
        public string UpdateTime;
        public string ParentIDStr;
        public string Name;
        public int TotalProb;
        public string Intro;
        public int OrderNo;
        public int Practice;
        public int Sprint;
        public int Know;
        public string Content;
        public bool IsSub;
        public string Code;
    }
}
