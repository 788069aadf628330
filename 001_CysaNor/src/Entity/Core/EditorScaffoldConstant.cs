/*
 * Gathers string names for EditorScaffold members. Each region gives one member as the property
 * name, as an upper-case column-style name and as a class-qualified EditorScaffold.X path. The
 * IdEditorScaffold region adds a fourth string, EDITOR_SCAFFOLD.
 */
using System;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class EditorScaffoldConstant
    {
        #region IdContext
        public const string Context = "Context";
        public const string ID_CONTEXT = "ID_CONTEXT";
        public const string EditorScaffoldContext = "EditorScaffold.IdContext";
        #endregion

        #region IdEditorScaffold
        public const string IdEditorScaffold = "IdEditorScaffold";
        public const string ID_EDITOR_SCAFFOLD = "ID_EDITOR_SCAFFOLD";
        public const string EDITOR_SCAFFOLD = "EDITOR_SCAFFOLD";
        public const string EditorScaffoldIdEditorScaffold = "EditorScaffold.IdEditorScaffold";
        #endregion

        #region IdMenu
        /// <summary>
        /// This constant is called Menu but holds "IdMenu", the identifier spelling, not the
        /// property name.
        /// </summary>
        public const string Menu = "IdMenu";
        public const string ID_MENU = "ID_MENU";
        public const string EditorScaffoldMenu = "EditorScaffold.IdMenu";
        #endregion

        #region NmObject
        public const string NmObject = "NmObject";
        public const string NM_OBJECT = "NM_OBJECT";
        public const string EditorScaffoldNmObject = "EditorScaffold.NmObject";
        #endregion
    }
}
