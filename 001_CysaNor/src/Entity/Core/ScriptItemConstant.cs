/*
 * Holds names used with script items: the SCRIPT_ITEM name, the active-flag column, and
 * property-form names for the description and the id.
 */
using System;

namespace CysaNor.Entity.Core {
    /// <summary>
    /// Classe ScriptItemConstant
    /// </summary>    
    [Serializable]
    public class ScriptItemConstant {

        // Public constant declarations
        public const string SCRIPT_ITEM = "SCRIPT_ITEM";
        public const string IS_ACTIVE = "IS_ACTIVE";
        public const string DeScriptItem = "DeScriptItem";

        public const string IdScriptItem = "IdScriptItem";
    }
}
