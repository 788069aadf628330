using System;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Classe Entidade Tipo de projeto, onde relaciona o framework com o projeto, Exemplo CRM, Financeiro
    /// </summary>    
    [Serializable]
    public class ProjectType : EntityBase
    {
        /// <summary>
        /// Construtor da classe
        /// </summary>
        public ProjectType()
        {
        }

        /// <summary>
        /// DeProjectType [string]. Prop.
        /// </summary>
        public virtual string DeProjectType { get ; set ; }

        /// <summary>
        /// IdProjectType
        /// </summary>
        public virtual int IdProjectType { get ; set ; }
    }
}
