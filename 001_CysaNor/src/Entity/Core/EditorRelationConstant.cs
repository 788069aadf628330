/*
 * String constants naming EditorRelation's members, grouped in threes per member: the property
 * name, the upper-case column name, and a dotted path prefixed with EditorRelation. Constants
 * exist for the id, the Menu reference, the table and column name members and
 * VlWidthColumnsJoinTable, but not for captions, flags or the Aux members.
 */
using System;

namespace CysaNor.Entity.Core
{
	[Serializable]
    public class EditorRelationConstant
    {
		/// <summary>
		/// Each column constant is the member name in upper case with words split by underscores;
		/// for example, NmJoinTable becomes NM_JOIN_TABLE.
		/// </summary>
		public const string IdEditorRelation = "IdEditorRelation";
		public const string ID_EDITOR_RELATION = "ID_EDITOR_RELATION";
		public const string EditorRelationIdEditorRelation = "EditorRelation.IdEditorRelation";
		/// <summary>
		/// For Menu, the property-name constant is IdMenu and the path runs through the reference
		/// to EditorRelation.Menu.IdMenu.
		/// </summary>
		public const string Menu = "IdMenu";
		public const string ID_MENU = "ID_MENU";
		public const string EditorRelationMenu = "EditorRelation.Menu.IdMenu";
		public const string NmColumnsListJoinTable = "NmColumnsListJoinTable";
		public const string NM_COLUMNS_LIST_JOIN_TABLE = "NM_COLUMNS_LIST_JOIN_TABLE";
		public const string EditorRelationNmColumnsListJoinTable = "EditorRelation.NmColumnsListJoinTable";
		public const string NmDestinationTable = "NmDestinationTable";
		public const string NM_DESTINATION_TABLE = "NM_DESTINATION_TABLE";
		public const string EditorRelationNmDestinationTable = "EditorRelation.NmDestinationTable";
		/// <summary>
		/// Fk here and Pk further down are short forms; the entity spells them out in
		/// NmForeignKeyDestinationTable, NmPrimaryKeyDestinationTable and NmPrimaryKeyJoinTable, so
		/// these strings differ from those property names.
		/// </summary>
		public const string NmFkDestinationTable = "NmFkDestinationTable";
		public const string NM_FK_DESTINATION_TABLE = "NM_FK_DESTINATION_TABLE";
		public const string EditorRelationNmFkDestinationTable = "EditorRelation.NmFkDestinationTable";
		public const string NmJoinTable = "NmJoinTable";
		public const string NM_JOIN_TABLE = "NM_JOIN_TABLE";
		public const string EditorRelationNmJoinTable = "EditorRelation.NmJoinTable";
		public const string NmListTable = "NmListTable";
		public const string NM_LIST_TABLE = "NM_LIST_TABLE";
		public const string EditorRelationNmListTable = "EditorRelation.NmListTable";
		public const string NmOrderByColumnJoinTable = "NmOrderByColumnJoinTable";
		public const string NM_ORDER_BY_COLUMN_JOIN_TABLE = "NM_ORDER_BY_COLUMN_JOIN_TABLE";
		public const string EditorRelationNmOrderByColumnJoinTable = "EditorRelation.NmOrderByColumnJoinTable";
		public const string NmPkDestinationTable = "NmPkDestinationTable";
		public const string NM_PK_DESTINATION_TABLE = "NM_PK_DESTINATION_TABLE";
		public const string EditorRelationNmPkDestinationTable = "EditorRelation.NmPkDestinationTable";
		public const string NmPkJoinTable = "NmPkJoinTable";
		public const string NM_PK_JOIN_TABLE = "NM_PK_JOIN_TABLE";
		public const string EditorRelationNmPkJoinTable = "EditorRelation.NmPkJoinTable";
		public const string NmTextFieldListTable = "NmTextFieldListTable";
		public const string NM_TEXT_FIELD_LIST_TABLE = "NM_TEXT_FIELD_LIST_TABLE";
		public const string EditorRelationNmTextFieldListTable = "EditorRelation.NmTextFieldListTable";
		public const string NmValueFieldListTable = "NmValueFieldListTable";
		public const string NM_VALUE_FIELD_LIST_TABLE = "NM_VALUE_FIELD_LIST_TABLE";
		public const string EditorRelationNmValueFieldListTable = "EditorRelation.NmValueFieldListTable";
		public const string VlWidthColumnsJoinTable = "VlWidthColumnsJoinTable";
		public const string VL_WIDTH_COLUMNS_JOIN_TABLE = "VL_WIDTH_COLUMNS_JOIN_TABLE";
		public const string EditorRelationVlWidthColumnsJoinTable = "EditorRelation.VlWidthColumnsJoinTable";
    }
}
