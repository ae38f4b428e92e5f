/*
 * Passes exam log requests straight through to the data-layer class of the same name. It creates a
 * fresh instance of that class on every call, so this layer keeps no state between calls and
 * requires no call order.
 */
using SystemHelpLibrary.DAL;
using SystemHelpLibrary.Model;
using System.Collections.Generic;

namespace SystemHelpLibrary.BLL
{
    public class FENVEVIO_ExamLog
    {
        public bool CheckExistByExamName(string Name)
        {
            // The data-layer type is written in full because, inside this namespace, the bare name
            // resolves to this class itself.
            return new SystemHelpLibrary.DAL.FENVEVIO_ExamLog().CheckExistByExamName(Name);
        }

        public int Insert(SystemHelpLibrary.Model.JFT_ExamLog model)
        {
            return new SystemHelpLibrary.DAL.FENVEVIO_ExamLog().Insert(model);
        }

        public void DeleteByExamName(string Name)
        {
            // The data layer's result for the delete calls is not surfaced to callers, since both
            // return void.
            new SystemHelpLibrary.DAL.FENVEVIO_ExamLog().DeleteByExamName(Name);
        }

        public int Update(SystemHelpLibrary.Model.JFT_ExamLog model)
        {
            return new SystemHelpLibrary.DAL.FENVEVIO_ExamLog().Update(model);
        }

        public SystemHelpLibrary.Model.JFT_ExamLog GetModelByMaxID()
        {
            return new SystemHelpLibrary.DAL.FENVEVIO_ExamLog().GetModelByMaxID();
        }

        public List<SystemHelpLibrary.Model.JFT_ExamLog> GetLastFiveModel()
        {
            return new SystemHelpLibrary.DAL.FENVEVIO_ExamLog().GetLastFiveModel();
        }

        public void DeleteByID(string id)
        {
            new SystemHelpLibrary.DAL.FENVEVIO_ExamLog().DeleteByID(id);
        }
    }
}
