using System;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Script.
    /// </summary>
    /// <!-- Serializable -->
    [Serializable]
    public class Script : EntityBase
    {
        /// <summary>
        /// Construtor padrão.
        /// </summary>
        public Script() { }

        #region Propriedades

        /// <summary>
        /// Atributo idScript.
        /// </summary>
        public virtual int IdScript { get; set; }

        /// <summary>
        /// Atributo deScript.
        /// </summary>
        public virtual string DeScript { get; set; }

        /// <summary>
        /// Atributo isActive.
        /// </summary>
        public virtual bool IsActive { get; set; }

        /// <summary>
        /// Atributo deObs.
        /// </summary>
        public virtual string DeObs { get; set; }

        #endregion
    }
}
