/*
 * Stores the configuration of one editor-scaffold record tied to a Menu. That configuration covers
 * the object name, primary-key table, foreign-key name, theme and path of a bind-list XML file. It
 * also records which of insert, update and delete are allowed, whether a last-modification stamp
 * is set, and stored-procedure names for each write. Every property outside the IExportable region
 * is virtual and backed by a private field, with no checks. The IExportable members expose the
 * same identifier under the generic name Id and also carry an IdBrivalor value and a BindList.
 */
using System;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Marked Serializable, so for binary serialization to succeed every field type below,
    /// including Menu, must itself be serializable.
    /// </summary>
    [Serializable]
    public class EditorScaffold : EntityBase, IExportable
    {
        #region Construtores
        public EditorScaffold()
        {
        }
        #endregion

        #region Variáveis membro
        private int idEditorScaffold;
        private Menu menu;
        private string nmObject;
        private string nmPrimaryKeyTable;
        private string nmObjectForeignKey;
        private string deTheme;
        private string deBindListXMLPath;
        private bool allowInsert;
        private bool allowUpdate;
        private bool allowDelete;
        private bool mustSetLastModification;
        /// <summary>
        /// Paired with the three procedure-name fields below. Nothing in this class requires those
        /// names to be filled when this flag is true.
        /// </summary>
        private bool isByStoredProcedure;
        private string nmProcedureUpdate;
        private string nmProcedureInsert;
        private string nmProcedureDelete;
        #endregion

        #region Propriedades da Classe
        public virtual int IdEditorScaffold
        {
            get { return idEditorScaffold; }
            set { idEditorScaffold = value; }
        }

        public virtual Menu Menu
        {
            get { return menu; }
            set { menu = value; }
        }

        public virtual string NmObject
        {
            get { return nmObject; }
            set { nmObject = value; }
        }

        public virtual string NmPrimaryKeyTable
        {
            get { return nmPrimaryKeyTable; }
            set { nmPrimaryKeyTable = value; }
        }

        public virtual string NmObjectForeignKey
        {
            get { return nmObjectForeignKey; }
            set { nmObjectForeignKey = value; }
        }

        public virtual string DeTheme
        {
            get { return deTheme; }
            set { deTheme = value; }
        }

        public virtual string DeBindListXMLPath
        {
            get { return deBindListXMLPath; }
            set { deBindListXMLPath = value; }
        }

        public virtual bool AllowInsert
        {
            get { return allowInsert; }
            set { allowInsert = value; }
        }

        public virtual bool AllowUpdate
        {
            get { return allowUpdate; }
            set { allowUpdate = value; }
        }

        public virtual bool AllowDelete
        {
            get { return allowDelete; }
            set { allowDelete = value; }
        }

        public virtual bool MustSetLastModification
        {
            get { return mustSetLastModification; }
            set { mustSetLastModification = value; }
        }

        public virtual bool IsByStoredProcedure
        {
            get { return isByStoredProcedure; }
            set { isByStoredProcedure = value; }
        }

        public virtual string NmProcedureUpdate
        {
            get { return nmProcedureUpdate; }
            set { nmProcedureUpdate = value; }
        }

        public virtual string NmProcedureInsert
        {
            get { return nmProcedureInsert; }
            set { nmProcedureInsert = value; }
        }

        public virtual string NmProcedureDelete
        {
            get { return nmProcedureDelete; }
            set { nmProcedureDelete = value; }
        }
        #endregion

        #region Membros da Interface IExportable
        /// <summary>
        /// Auto-property and not virtual, unlike the field-backed properties above. The class only
        /// stores this value.
        /// </summary>
        public int IdBrivalor { get; set; }
        /// <summary>
        /// Alias for IdEditorScaffold in both directions. Setting Id to 5 makes IdEditorScaffold 5,
        /// and setting IdEditorScaffold to 5 makes Id return 5.
        /// </summary>
        public int Id
        {
            get
            {
                return IdEditorScaffold;
            }
            set
            {
                IdEditorScaffold = value;
            }
        }
        /// <summary>
        /// Starts null, and no code in this class fills it.
        /// </summary>
        public BindList BindList { get; set; }
        #endregion
    }
}
