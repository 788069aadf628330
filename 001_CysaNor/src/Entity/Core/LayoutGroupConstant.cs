using System;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Summary description for LayoutGroupConstant.
    /// </summary>
    [Serializable]
    public class LayoutGroupConstant
    {
        //Class : LayoutGroup
        //Description : Represents the groups of layouts.

        //Table : DTS_LAYOUT_GROUP - Row Count = 2
        //Fields :

        //IdLayoutGroup [ID_LAYOUT_GROUP - NUMBER - Not Null ] PK
        //LayoutGroupType [ID_LAYOUT_GROUP_TYPE - NUMBER ] FK
        //Project [ID_PROJECT - NUMBER ] FK


        #region IdLayoutGroup
        public const int IdExportFixedWidthTxt = 1;

        /// <summary>
        /// Ids are not grouped by direction, so import and export alternate; they must match the
        /// DTS_LAYOUT_GROUP rows.
        /// </summary>
        public const int IdImportFixedWidthTxt = 2;

        public const int IdImportDelimitedTxt = 3;

        public const int IdExportDelimitedTxt = 4;

        public const int IdImportJet = 5;

        public const int IdExportExcel = 6;

        /// <summary>
        /// Highest id listed; new groups need a matching row.
        /// </summary>
        public const int IdExportFixedWidthDelimitedTxt = 7;

        /// <summary>
        /// Property name, unlike the integer ids above.
        /// </summary>
        public const string IdLayoutGroup = "IdLayoutGroup";
        //IdLayoutGroup [ID_LAYOUT_GROUP - NUMBER - Not Null ] PK


        public const string ID_LAYOUT_GROUP = "ID_LAYOUT_GROUP";
        #endregion

        #region LayoutGroupType
        public const string LayoutGroupType = "LayoutGroupType";
        //LayoutGroupType [ID_LAYOUT_GROUP_TYPE - NUMBER ] FK


        public const string ID_LAYOUT_GROUP_TYPE = "ID_LAYOUT_GROUP_TYPE";
        #endregion

        /// <summary>
        /// Relation property name, paired with the ID_MENU column.
        /// </summary>
        public const string Menu = "Menu";

        public const string ID_MENU = "ID_MENU";

        #region Project
        public const string Project = "Project";
        //Project [ID_PROJECT - NUMBER ] FK


        public const string ID_PROJECT = "ID_PROJECT";
        #endregion

        #region NmLayoutGroup
        public const string NmLayoutGroup = "NmLayoutGroup";
        //NmLayoutGroup [NM_LAYOUT_GROUP - VARCHAR2 50 ]


        public const string NM_LAYOUT_GROUP = "NM_LAYOUT_GROUP";
        #endregion

        /// <summary>
        /// The flag is stored as an S or N character in MUST_SHOW_COLUMN_HEADER.
        /// </summary>
        public const string MustShowColumnHeader = "MustShowColumnHeader";
        //MustShowColumnHeader [MUST_SHOW_COLUMN_HEADER - CHAR 1 ( S / N ) ]


        public const string MUST_SHOW_COLUMN_HEADER = "MUST_SHOW_COLUMN_HEADER";
    }
}
