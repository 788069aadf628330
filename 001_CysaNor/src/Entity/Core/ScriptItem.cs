using System;

namespace CysaNor.Entity.Core{
    /// <summary>
    /// Classe Entity ScriptItem
    /// </summary>
    [Serializable]
    public class ScriptItem : EntityBase
    {
        /// <summary>
        /// Construtor da classe
        /// </summary>
        public ScriptItem(){
        }

        #region === Propriedades do objeto ===
        /// <summary>
        /// IdScript. Prop.
        /// </summary>
        public virtual int IdScript { get; set; }

        /// <summary>
        /// IdScriptItem. Prop.
        /// </summary>
        public virtual int IdScriptItem { get; set; }

        /// <summary>
        /// DeUrl. Prop.
        /// </summary>
        public virtual string DeUrl { get; set; }

        /// <summary>
        /// DeScriptItem. Prop.
        /// </summary>
        public virtual string DeScriptItem { get; set; }

        /// <summary>
        /// IsActive. Prop.
        /// </summary>
        public virtual bool IsActive { get; set; }

        /// <summary>
        /// NuOrder. Prop.
        /// </summary>
        public virtual int NuOrder { get; set; }

        /// <summary>
        /// DeObs. Prop.
        /// </summary>
        public virtual string DeObs { get; set; }

        #endregion
    }
}
