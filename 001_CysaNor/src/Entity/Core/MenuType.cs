using System;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// MenuType.
    /// </summary>
    /// <!-- Serializable -->
    [Serializable]
    public class MenuType : EntityBase
    {
        /// <summary>
        /// Construtor padrão.
        /// </summary>
        public MenuType() { }

        #region Propriedades

        /// <summary>
        /// Atributo deMenuType.
        /// </summary>
        public virtual string DeMenuType { get; set; }

        /// <summary>
        /// Atributo idMenuType.
        /// </summary>
        public virtual int IdMenuType { get; set; }

        #endregion
    }
}
