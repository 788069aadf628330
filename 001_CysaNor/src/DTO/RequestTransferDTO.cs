/*
 * Carries one request's data in a single object: a DataTable, its BindList, the Action to run, the
 * environment, one object id and a string of object ids. The longer constructor chains to the
 * shorter one and also fills IdObjectsNotSel.
 */
using System.Data;
using CysaNor.Entity.Core;

namespace CysaNor.DTO
{
    public class RequestTransferDTO
    {
        public RequestTransferDTO() { }

        public RequestTransferDTO(DataTable pDataTable, BindList pBindList, string pIdObjects, Action pAction, EnvironmentDTO pEnvironmentDTO, string pIdObject)
        {
            DataTable = pDataTable;
            BindList = pBindList;
            IdObjects = pIdObjects;
            Action = pAction;
            EnvironmentDTO = pEnvironmentDTO;
            IdObject = pIdObject;
        }

        /// <summary>
        /// Delegates the six shared fields to the other constructor, so only IdObjectsNotSel is
        /// assigned here.
        /// </summary>
        public RequestTransferDTO(DataTable pDataTable, BindList pBindList, string pIdObjects, Action pAction, EnvironmentDTO pEnvironmentDTO, string pIdObject, string pIdObjectsNotSel)
            : this(pDataTable, pBindList, pIdObjects, pAction, pEnvironmentDTO, pIdObject)
        {
            IdObjectsNotSel = pIdObjectsNotSel;
        }

        public DataTable DataTable { get; set; }
        public BindList BindList { get; set; }
        public string IdObjects { get; set; }
        public string IdObjectsNotSel { get; set; }
        public Action Action { get; set; }
        public EnvironmentDTO EnvironmentDTO { get; set; }
        public string IdObject { get; set; }
    }
}
