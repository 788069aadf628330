#region Imports

using System;

#endregion Imports

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Summary description for Query.
    /// </summary>
    [Serializable]
    public class QueryConstant
    {
        //Class : Query
        //Description : Represents the general-purpose query for a given Origin


        //Table : QUERY - Row Count = 51
        //Fields :

        //IdQuery [ID_QUERY - NUMBER - Not Null ] PK
        //IdMenu [ID_MENU - NUMBER ]
        //IdEditorScaffold [ID_EDITOR_SCAFFOLD - NUMBER ]
        //NmQuery [NM_QUERY - VARCHAR2 2000 ]
        //NmObject [NM_OBJECT - VARCHAR2 50 ]
        //DeColumnsGrid [DE_COLUMNS_GRID - VARCHAR2 500 ]
        //DeTheme [DE_THEME - VARCHAR2 100 ]
        //DeBindListXMLPath [DE_BIND_LIST_XML_PATH - VARCHAR2 100 ]
        //DeXmlBindList [DE_XML_BIND_LIST - CLOB 4000 ]
        //IsAllowMultipleSelect [IS_ALLOW_MULTIPLE_SELECT - CHAR 1 ( S / N ) ]
        //TpScenario [TP_SCENARIO - CHAR 1 ( E / I ) ]
        //QtSecAutoUpdate [QT_SEC_AUTO_UPDATE - NUMBER ]
        //MustFilterByIdProject [MUST_FILTER_BY_ID_PROJECT - CHAR 1 ( S / N ) ]
        //MustFilterByIdUser [MUST_FILTER_BY_ID_USER - CHAR 1 ( S / N ) ]
        //HasDrillDown [HAS_DRILL_DOWN - CHAR 1 ( S / N ) ]
        //AllowInsert [ALLOW_INSERT - CHAR 1 ( S / N ) ]
        //MustSendIdMenu [MUST_SEND_ID_MENU - CHAR 1 ( S / N ) ]
        //MustFilterByIdUserLogged [MUST_FILTER_BY_ID_USER_LOGGED - CHAR 1 ( S / N ) ]
        //DeOrderBy [DE_ORDER_BY - VARCHAR2 500 ]
        //DtModified [DT_MODIFIED - DATE 7 ]
        //MenuActionNested1 [MENU_ACTION_NESTED_1 - NUMBER ]
        //UrlToRedirect [URL_TO_REDIRECT - VARCHAR2 2000 ]
        //IdScenarioType [ID_SCENARIO_TYPE - NUMBER ]
        //TpScenarioType [TP_SCENARIO_TYPE - CHAR 1 ( E / I / U / D / W ) NOT NULL ]
        //DeCaptionsColumns [DE_CAPTIONS_COLUMNS - VARCHAR2 500 ]
        //DeHintColumns [DE_HINT_COLUMNS - VARCHAR2 500 ]



        #region IdQuery
         public const string IdQuery = "IdQuery";
        //IdQuery [ID_QUERY - NUMBER - Not Null ] PK

        //ID_QUERY

        public const string ID_QUERY = "ID_QUERY";

        //QUERY.ID_QUERY

        public const string QueryIdQuery = "Query.IdQuery";
        #endregion
        #region QUERY
         /// <summary>
         /// Table name used when building SQL for the entity.
         /// </summary>
         public const string QUERY = "QUERY";
        #endregion

        #region IdMenu
         /// <summary>
         /// Holds the property name, while ID_MENU is the column and QueryIdMenu the qualified
         /// path.
         /// </summary>
         public const string IdMenu = "IdMenu";
        //IdMenu [ID_MENU - NUMBER ]

        //ID_MENU

        public const string ID_MENU = "ID_MENU";

        //QUERY.ID_MENU

        public const string QueryIdMenu = "Query.IdMenu";
        #endregion

        #region NmQuery
         /// <summary>
         /// Property name for the NM_QUERY column.
         /// </summary>
         public const string NmQuery = "NmQuery";
        //NmQuery [NM_QUERY - VARCHAR2 2000 ]

        //NM_QUERY

        public const string NM_QUERY = "NM_QUERY";

        //QUERY.NM_QUERY

        public const string QueryNmQuery = "Query.NmQuery";
        #endregion

        #region IdEditorScaffold
         /// <summary>
         /// Property name for the ID_EDITOR_SCAFFOLD column.
         /// </summary>
         public const string IdEditorScaffold = "IdEditorScaffold";
        //IdEditorScaffold [ID_EDITOR_SCAFFOLD - NUMBER ]

        //ID_EDITOR_SCAFFOLD

        public const string ID_EDITOR_SCAFFOLD = "ID_EDITOR_SCAFFOLD";

        //QUERY.ID_EDITOR_SCAFFOLD

        public const string QueryIdEditorScaffold = "Query.IdEditorScaffold";
        #endregion
    }
    /// <summary>
    /// Summary description for Query.
    /// </summary>
    [Serializable]
    public class Query : EntityBase, CysaNor.Entity.IExportable
    {
        /// <summary>
        /// Public Default Constructor
        /// </summary>
        public Query()
        {
        }

        #region IdQuery
        /// <summary>
        /// IdQuery [ID_QUERY - NUMBER - Not Null ] PK
        /// </summary>
        public virtual int IdQuery
        {
            // Key property mapped to ID_QUERY; virtual like the other mapped members so NHibernate
            // can proxy it.
            get;
            set;
        }
        #endregion

        #region Menu
        /// <summary>
        /// IdMenu [ID_MENU - NUMBER ]
        /// </summary>
        public virtual Menu Menu
        {
            get;
            set;
        }
        #endregion

        #region NmQuery
        /// <summary>
        /// NmQuery [NM_QUERY - VARCHAR2 2000 ]
        /// </summary>
        public virtual string NmQuery
        {
            get;
            set;
        }
        #endregion

        #region NmObject
        /// <summary>
        /// NmObject [NM_OBJECT - VARCHAR2 50 ]
        /// </summary>
        /// <spec>Nome do objeto de aplicação que será referência à SQL - ScrollableList, Package, View, SP</spec>
        public virtual string NmObject
        {
            get;
            set;
        }
        #endregion

        #region DeColumnsGrid
        /// <summary>
        /// DeColumnsGrid [DE_COLUMNS_GRID - VARCHAR2 500 ]
        /// </summary>
        public virtual string DeColumnsGrid
        {
            get;
            set;
        }
        #endregion

        #region DeTheme
        /// <summary>
        /// DeTheme [DE_THEME - VARCHAR2 100 ]
        /// </summary>
        public virtual string DeTheme
        {
            get;
            set;
        }
        #endregion

        #region DeBindListXMLPath
        /// <summary>
        /// DeBindListXMLPath [DE_BIND_LIST_XML_PATH - VARCHAR2 100 ]
        /// </summary>
        public virtual string DeBindListXMLPath
        {
            get;
            set;
        }
        #endregion

        #region IsAllowMultipleSelect
        /// <summary>
        /// IsAllowMultipleSelect [IS_ALLOW_MULTIPLE_SELECT - CHAR 1 ( S / N ) ]
        /// </summary>
        public virtual bool AllowMultipleSelect
        {
            // The bool is backed by a CHAR(1) S/N column, so the mapping must convert S to true
            // and N to false.
            get;
            set;
        }
        #endregion

        #region TpScenario

        /// <summary>
        /// EditorScaffold
        /// </summary>
        public virtual EditorScaffold EditorScaffold
        {
            get;
            set;
        }
        /// <summary>
        /// ScenarioType
        /// </summary>
        public virtual ScenarioType ScenarioType
        {
            get;
            set;
        }
        /// <summary>
        /// IsEditorScaffoldScenario
        /// </summary>
        public virtual bool IsEditorScaffoldScenario
        {
            get
            {
                // Scenario checks read ScenarioType.IdScenarioType, so ScenarioType must be loaded
                // or these throw.
                return this.ScenarioType.IdScenarioType == 1;
            }
        }
        /// <summary>
        /// IsActionScenario
        /// </summary>
        public virtual bool IsActionScenario
        {
            get
            {
                return this.ScenarioType.IdScenarioType == 2;
            }
        }
        /// <summary>
        /// IsEditorUpdateBatchScenario
        /// </summary>
        public virtual bool IsEditorUpdateBatchScenario
        {
            get
            {
                return this.ScenarioType.IdScenarioType == 3;
            }
        }
        /// <summary>
        /// IsEditorInsertBatchScenario
        /// </summary>
        public virtual bool IsEditorInsertBatchScenario
        {
            get
            {
                return this.ScenarioType.IdScenarioType == 4;
            }
        }
        /// <summary>
        /// IsEditorListScenario
        /// </summary>
        public virtual bool IsEditorListScenario
        {
            get
            {
                // Ids 5 and 7 both count as list scenarios; 7 is also
                // IdEditorListWithNotPersisted.
                return this.ScenarioType.IdScenarioType == 5 ||
                    this.ScenarioType.IdScenarioType == 7;
            }
        }
        /// <summary>
        /// IdEditorListWithNotPersisted
        /// </summary>
        public virtual bool IdEditorListWithNotPersisted
        {
            get
            {
                return this.ScenarioType.IdScenarioType == 7;
            }
        }
        /// <summary>
        /// IsWindowOpenScenario
        /// </summary>
        public virtual bool IsWindowOpenScenario
        {
            get
            {
                return this.ScenarioType.IdScenarioType == 6;
            }
        }
        #endregion

        #region QtSecAutoUpdate
        /// <summary>
        /// QtSecAutoUpdate [QT_SEC_AUTO_UPDATE - NUMBER ]
        /// </summary>
        public virtual string QtSecAutoUpdate
        {
            // Declared as a string though the column is a NUMBER.
            get;
            set;
        }
        #endregion

        #region MustFilterByIdProject
        /// <summary>
        /// MustFilterByIdProject [MUST_FILTER_BY_ID_PROJECT - CHAR 1 ( S / N ) ]
        /// </summary>
        public virtual bool MustFilterByIdProject
        {
            get;
            set;
        }
        #endregion

        #region MustFilterByIdUser
        /// <summary>
        /// MustFilterByIdUser [MUST_FILTER_BY_ID_USER - CHAR 1 ( S / N ) ]
        /// </summary>
        public virtual bool MustFilterByIdUser
        {
            get;
            set;
        }
        #endregion

        #region HasDrillDown
        /// <summary>
        /// HasDrillDown [HAS_DRILL_DOWN - CHAR 1 ( S / N ) ]
        /// </summary>
        public virtual bool HasDrillDown
        {
            get;
            set;
        }
        #endregion

        #region AllowInsert
        /// <summary>
        /// AllowInsert [ALLOW_INSERT - CHAR 1 ( S / N ) ]
        /// </summary>
        public virtual bool AllowInsert
        {
            get;
            set;
        }
        #endregion

        #region MustSendIdMenu
        /// <summary>
        /// MustSendIdMenu [MUST_SEND_ID_MENU - CHAR 1 ( S / N ) ]
        /// </summary>
        public virtual bool MustSendIdMenu
        {
            get;
            set;
        }
        #endregion

        #region MustFilterByIdUserLogged
        /// <summary>
        /// MustFilterByIdUserLogged [MUST_FILTER_BY_ID_USER_LOGGED - CHAR 1 ( S / N ) ]
        /// </summary>
        public virtual bool MustFilterByIdUserLogged
        {
            get;
            set;
        }
        #endregion

        #region DeOrderBy
        /// <summary>
        /// DeOrderBy [DE_ORDER_BY - VARCHAR2 500 ]
        /// </summary>
        public virtual string DeOrderBy
        {
            get;
            set;
        }
        #endregion

        #region UrlToRedirect
        /// <summary>
        /// UrlToRedirect [URL_TO_REDIRECT - VARCHAR2 2000 ]
        /// </summary>
        public virtual string UrlToRedirect
        {
            get;
            set;
        }
        #endregion

        #region DeCaptionsColumns
        /// <summary>
        /// DeCaptionsColumns [DE_CAPTIONS_COLUMNS - VARCHAR2 500 ]
        /// </summary>
        public virtual string DeCaptionsColumns
        {
            get;
            set;
        }
        #endregion

        #region DeHintColumns
        /// <summary>
        /// DeHintColumns [DE_HINT_COLUMNS - VARCHAR2 500 ]
        /// </summary>
        public virtual string DeHintColumns
        {
            get;
            set;
        }
        #endregion

        #region MenuActionNested1
        /// <summary>
        /// MenuActionNested1 [MENU_ACTION_NESTED_1 - NUMBER ]
        /// </summary>
        public virtual Menu MenuActionNested1
        {
            get;
            set;
        }
        #endregion

        #region IdBrivalor

        /// <summary>
        /// IdBrivalor
        /// </summary>
        public int IdBrivalor
        {
            // Not virtual, unlike the mapped members, so a lazy proxy does not intercept it.
            get;
            set;
        }
        #endregion

        #region Id
        /// <summary>
        /// Id
        /// </summary>
        public int Id
        {
            // Id is an alias of IdQuery; setting either changes both.
            get
            {
                return IdQuery;
            }
            set
            {
                IdQuery = value;
            }
        }
        #endregion
        /// <summary>
        /// Not virtual, so a lazy proxy cannot intercept it.
        /// </summary>
        public BindList BindList
        {
            get;
            set;
        }
    }
}
