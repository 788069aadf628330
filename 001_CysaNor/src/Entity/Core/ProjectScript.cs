/*
 * Pairs a script with a call type id and carries its script items, which ProjectScriptList filters
 * and merges by call type.
 */
using System;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class ProjectScript : EntityBase
    {
        public ProjectScript()
        {

        }

        public virtual int IdProjectScript { get; set; }

        public virtual Script Script { get; set; }

        public virtual int IdCallType { get; set; }

        public ScriptItemList ScriptItemList { get; set; }
    }

}
