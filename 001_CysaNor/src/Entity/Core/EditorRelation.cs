/*
 * Serializable entity holding the table names, column names, captions and flags that configure a
 * relation editor; SQLCommandBuilderRelation splices these names directly into its SQL text. It
 * also implements IExportable, whose Id reads and writes IdEditorRelation.
 */
using System;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class EditorRelation : EntityBase, IExportable
    {
        public EditorRelation()
        {
        }

        #region Properties

        public virtual Int32 IdEditorRelation { get; set; }

        public virtual Menu Menu { get; set; }

        /// <summary>
        /// Copied verbatim into the SELECT list of the join-table queries.
        /// </summary>
        public virtual String NmColumnsListJoinTable { get; set; }

        public virtual String NmDestinationTable { get; set; }

        public virtual String NmForeignKeyDestinationTable { get; set; }

        public virtual String NmJoinTable { get; set; }

        public virtual String NmListTable { get; set; }

        public virtual String NmOrderByColumnJoinTable { get; set; }

        /// <summary>
        /// Used unqualified in the WHERE clause of those queries and tested with IS NULL or IS NOT
        /// NULL to split unlinked rows from linked ones.
        /// </summary>
        public virtual String NmPrimaryKeyDestinationTable { get; set; }

        public virtual String NmPrimaryKeyJoinTable { get; set; }

        public virtual String NmTextFieldListTable { get; set; }

        /// <summary>
        /// The destination-table column that stores the list-table value in link rows; it is
        /// matched against the chosen value on insert, delete and lookup.
        /// </summary>
        public virtual String NmValueFieldListTable { get; set; }

        public virtual String VlWidthColumnsJoinTable { get; set; }

        public virtual String DeCaptionComboList { get; set; }

        public virtual String DeCaptionItemsIn { get; set; }

        public virtual String DeCaptionItemsOut { get; set; }

        /// <summary>
        /// Controls the project filter in GetItems and GetDtListAux; MustFilterCmbByIdProject
        /// controls it for GetDtList.
        /// </summary>
        public virtual Boolean MustFilterByIdProject { get; set; }

        public virtual Boolean MustFilterCmbByIdProject { get; set; }

        public virtual String NmColumnComboAux { get; set; }

        public virtual Boolean HasFilterByComboAux { get; set; }

        public virtual String NmListTableAux { get; set; }

        public virtual String NmTextFieldListTableAux { get; set; }

        public virtual String NmValueFieldListTableAux { get; set; }

        public virtual String DeCaptionComboListAux { get; set; }

        
        public virtual Boolean MustSetLastModification { get; set; }
        #endregion

        #region IExportable Members

        public int IdBrivalor { get; set; }

        public int Id
        {
            get { return IdEditorRelation; }
            set { IdEditorRelation = value; }
        }

        #endregion
    }
}
