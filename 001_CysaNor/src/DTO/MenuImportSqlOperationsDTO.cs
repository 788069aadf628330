/*
 * Collects the objects to insert, update and delete, plus SQL object text, for an import, and
 * merges several such batches through Append. The constructor gives every property an empty List,
 * so Append can call ToList on each without a null check. Append rebuilds each property as a new
 * List holding this batch's items followed by the argument's, and returns this so merges can be
 * chained.
 */
using System.Collections.Generic;
using System.Linq;
using CysaNor.Entity;

namespace CysaNor.DTO {

    public class MenuImportSqlOperationsDTO {

        public IEnumerable<IExportable> ObjectsToInsertsList { get; set; }

        public IEnumerable<IExportable> ObjectsToUpdatesList { get; set; }

        public IEnumerable<IExportable> ObjectsToDeletesList { get; set; }

        public IEnumerable<SQLObjectText> SQLObjectTextList { get; set; }

        public MenuImportSqlOperationsDTO() {
            this.ObjectsToInsertsList = new List<IExportable>();
            this.ObjectsToUpdatesList = new List<IExportable>();
            this.ObjectsToDeletesList = new List<IExportable>();
            this.SQLObjectTextList = new List<SQLObjectText>();
        }

        /// <summary>
        /// The argument's sequences are only read, never changed. Because each property is replaced
        /// rather than grown in place, a reference taken earlier to an old list does not see the
        /// new items. Appending a batch to itself doubles every list.
        /// </summary>
        public MenuImportSqlOperationsDTO Append(MenuImportSqlOperationsDTO pMenuImportSqlOperationsDTO) {
            List<IExportable> tmpIExportableList = this.ObjectsToInsertsList.ToList();
            tmpIExportableList.AddRange(pMenuImportSqlOperationsDTO.ObjectsToInsertsList);
            this.ObjectsToInsertsList = tmpIExportableList;

            tmpIExportableList = this.ObjectsToUpdatesList.ToList();
            tmpIExportableList.AddRange(pMenuImportSqlOperationsDTO.ObjectsToUpdatesList);
            this.ObjectsToUpdatesList = tmpIExportableList;
            
            tmpIExportableList = this.ObjectsToDeletesList.ToList();
            tmpIExportableList.AddRange(pMenuImportSqlOperationsDTO.ObjectsToDeletesList);
            this.ObjectsToDeletesList = tmpIExportableList;

            List<SQLObjectText> tmpSQLObjectTextList = this.SQLObjectTextList.ToList();
            tmpSQLObjectTextList.AddRange(pMenuImportSqlOperationsDTO.SQLObjectTextList);
            this.SQLObjectTextList = tmpSQLObjectTextList;

            return this;
        }

    }

}
