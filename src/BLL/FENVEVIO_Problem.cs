/*
 * Exposes problem operations by forwarding each call unchanged to a new instance of the data-layer
 * class of the same name. Each method returns whatever that instance returns. The class has no
 * fields, so nothing is shared between calls and methods may be invoked in any order. Arguments
 * are passed on as given, so the handling of null or empty values rests with the data layer.
 */
using System.Data;
using SystemHelpLibrary.DAL;
using SystemHelpLibrary.Model;
using System.Collections.Generic;

namespace SystemHelpLibrary.BLL
{
    public class FENVEVIO_Problem
    {
        public bool InsertToProblem(DataSet ds)
        {
            // The data and model namespaces both define a type with this class's name, and inside
            // this namespace the bare name means this class, so both of those types are written in
            // full.
            return new SystemHelpLibrary.DAL.FENVEVIO_Problem().InsertToProblem(ds);
        }

        public bool FastInsertMany(DataSet ds)
        {
            return new SystemHelpLibrary.DAL.FENVEVIO_Problem().FastInsertMany(ds);
        }

        public DataTable GetProblem(string sql)
        {
            // The string argument reaches the data layer as is, and the table it produces comes
            // back untouched.
            return new SystemHelpLibrary.DAL.FENVEVIO_Problem().GetProblem(sql);
        }

        public int AttachData(string fileName)
        {
            return new SystemHelpLibrary.DAL.FENVEVIO_Problem().AttachData(fileName);
        }

        public int AttachData(string path, string fileName)
        {
            // This overload also passes a path; both forms return the data layer's integer
            // unchanged.
            return new SystemHelpLibrary.DAL.FENVEVIO_Problem().AttachData(path, fileName);
        }

        public DataTable GetProblemByUpId(string UpId)
        {
            return new SystemHelpLibrary.DAL.FENVEVIO_Problem().GetProblemByUpId(UpId);
        }

        public DataTable GetProblemById(string ResId)
        {
            return new SystemHelpLibrary.DAL.FENVEVIO_Problem().GetProblemById(ResId);
        }

        public List<SystemHelpLibrary.Model.FENVEVIO_Problem> GetProblemByKeyWords(string KeyWords)
        {
            return new SystemHelpLibrary.DAL.FENVEVIO_Problem().GetProblemByKeyWords(KeyWords);
        }

        public string GetIDsByExamName(string ExamNumber)
        {
            // The ID lookups return one string each, exactly as the data layer builds it.
            return new SystemHelpLibrary.DAL.FENVEVIO_Problem().GetIDsByExamName(ExamNumber);
        }

        public string GetIDsByExamNameAndPids(string ExamNumber, string IDS)
        {
            return new SystemHelpLibrary.DAL.FENVEVIO_Problem().GetIDsByExamNameAndPids(ExamNumber, IDS);
        }

        public string GetIDsByKnowIds(string KnowIds)
        {
            return new SystemHelpLibrary.DAL.FENVEVIO_Problem().GetIDsByKnowIds(KnowIds);
        }

        public DataTable GetDataTableByIdsToNote(string IDs)
        {
            return new SystemHelpLibrary.DAL.FENVEVIO_Problem().GetDataTableByIdsToNote(IDs);
        }

        public DataTable GetDataTableByIdsToRecord(string IDs)
        {
            return new SystemHelpLibrary.DAL.FENVEVIO_Problem().GetDataTableByIdsToRecord(IDs);
        }

        public int GetProblemNum()
        {
            return new SystemHelpLibrary.DAL.FENVEVIO_Problem().GetProblemNum();
        }

        public bool updateProblem(SystemHelpLibrary.Model.FENVEVIO_Problem model)
        {
            return new SystemHelpLibrary.DAL.FENVEVIO_Problem().updateProblem(model);
        }

        public string GetExamNumbersByProblemids(string ids)
        {
            return new SystemHelpLibrary.DAL.FENVEVIO_Problem().GetExamNumbersByProblemids(ids);
        }

        public List<SystemHelpLibrary.Model.FENVEVIO_Problem> GetProblemByExamNumber(string ExamNumber)
        {
            // Like the keyword search, this returns typed model objects rather than a DataTable.
            return new SystemHelpLibrary.DAL.FENVEVIO_Problem().GetProblemByExamNumber(ExamNumber);
        }
    }
}
