using System;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Summary description for DTSProcessTypeConstant.
    /// </summary>
    [Serializable]
    public class DTSProcessTypeConstant
    {
        //Class : DTSProcessType
        //Description : Represents the procedures for Import and Export


        //Table : DTS_PROCESS_TYPE - Row Count = 13
        //Fields :

        //IdProcessType [ID_PROCESS_TYPE - NUMBER - Not Null ] PK


        //ID_PROCESS_TYPE

        public const int IdExport = 1;

        /// <summary>
        /// Ids must match the DTS_PROCESS_TYPE rows; 1 is export and 2 import.
        /// </summary>
        public const int IdImport = 2;
    }
}
