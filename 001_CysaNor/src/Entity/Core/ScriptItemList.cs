using System;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Coleção da Entidade: ScriptItem
    /// </summary>
    [Serializable]
    public class ScriptItemList : System.Collections.Generic.List<ScriptItem>
    {
        /// <summary>
        /// Construtor da Coleção
        /// </summary>
        public ScriptItemList() 
        {
        }
    }
}
