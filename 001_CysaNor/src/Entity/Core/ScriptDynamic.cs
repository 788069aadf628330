/*
 * Defines the ScriptDynamic entity, which names a view and a procedure under an id with an active
 * flag, and two column-name constants; ID_SCRIPT_DYNAMIC holds "ID_SCRIPT", not its own name.
 */
using System;

namespace CysaNor.Entity.Core {

    [Serializable]
    public class ScriptDynamicConstant {

        public const string ID_SCRIPT_DYNAMIC = "ID_SCRIPT";
        public const string IS_ACTIVE = "IS_ACTIVE";

    }

    [Serializable]
    public class ScriptDynamic : EntityBase {

        public ScriptDynamic() { }
        
        public virtual int IdScriptDynamic { get; set; }
        public virtual string DeScriptDynamic { get; set; }
        public virtual string NmView { get; set; }
        public virtual string NmProcedure { get; set; }
        public virtual bool IsActive { get; set; }
   
    }

}
