/*
 * Declares two proxy contracts. IModelProxy loads objects by id or by property value for a given
 * Type, and runs SQL described by a CriteriaDTO.
 */
namespace CysaNor.Model {
    using System.Data;
    using DAL;
    using DTO;
    using Util;

    public interface IBizProxyOld {
        string IdCulture { get; set; }
        ReturnDTO ReturnDTO { get; set; }
    }
    public interface IModelProxy {
        object GetObjectById(System.Type pType, object pId);
        object GetObjectByProperty(System.Type pType, string pNmProperty, object pValue);
        /// <summary>
        /// Returns rows as a DataTable, while the procedure variant below returns nothing.
        /// </summary>
        DataTable GetFromSQL(CriteriaDTO pCriteriaDTO);
        void ExecuteSQLCommandByProcedure(CriteriaDTO pCriteriaDTO);
        void InitializeMethodInvoke(EnvironmentDTO pEnvironmentDTO);
        void FinitializeMethodInvoke(EnvironmentDTO pEnvironmentDTO);
    }
}
