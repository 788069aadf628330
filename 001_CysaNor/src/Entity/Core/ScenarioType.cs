/*
 * Defines a ScenarioType entity with a description and an integer id. A constants class holds
 * seven fixed integer ids, 1 to 7, plus the two property names in camel case and upper snake case.
 */
using System;

namespace CysaNor.Entity.Core
{
    [Serializable()]
    public class ScenarioTypeConstant
    {
         public const int IdEditorScaffold = 1;
         public const int IdAction = 2;
         public const int IdEditorUpdateBatch = 3;
         public const int IdEditorInsertBatch = 4;
         public const int IdEditorListStandard = 5;
         public const int IdWindowOpen = 6;
         public const int IdEditorListWithNotPersisted = 7;
        /// <summary>
        /// The string constants from here on give property names, not id values.
        /// </summary>
        public const string DeScenarioType = "DeScenarioType";
        public const string DE_SCENARIO_TYPE = "DE_SCENARIO_TYPE";

        public const string IdScenarioType = "IdScenarioType";
        public const string ID_SCENARIO_TYPE = "ID_SCENARIO_TYPE";

}

    
    [Serializable()]
    public class ScenarioType: EntityBase
    {
        public ScenarioType()
        {
        }

        public virtual string DeScenarioType
        {   
            get;
            set;
        }

        public virtual Int32 IdScenarioType
        {
            get;
            set;
        }


    }



}
