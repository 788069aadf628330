using System;
using System.Collections.Generic;

namespace CysaNor.Entity.Core
{
    [Serializable()]
    public class ValidatorCustomConstant
    {
        public const string VALIDATOR_CUSTOM = "VALIDATOR_CUSTOM";
        public const string ID_PROJECT = "ID_PROJECT";
        public const string IS_ACTIVE = "IS_ACTIVE";
    }

    /// <summary>
    /// Classe que conterá todos os validadores da tela, utilado quando é necessário fazer alterações em tempo de execução
    /// </summary>
    [Serializable]
    public class ValidatorCustom : EntityBase
    {
        #region Construtor
        public ValidatorCustom()
        {
        }

        /// <summary>
        /// Sets only the method name. The id, bind, message and project stay unset.
        /// </summary>
        public ValidatorCustom( string pNmMethod)
        {
           this.NmMethod = pNmMethod;
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// Chave primária da tabela
        /// </summary>
        public virtual int IdValidatorCustom
        {
            get;
            set;
        }

        /// <summary>
        /// Propriedade que irá armazenar o método que será disparado
        /// </summary>
        public virtual string NmMethod
        {
            get;
            set;
        }

        /// <summary>
        /// Propriedade que irá armazenar o Id do bind que estará ligado ao composite, pode ser nulo
        /// </summary>
        public virtual string IdBindRelated
        {
            get;
            set;
        }

        public virtual Message Message
        {
            get;
            set;
        }

        public virtual Bind Bind
        {
            get;
            set;
        }

        public virtual Project Project
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// This is a shallow copy. The clone shares the same Message, Bind and Project instances,
        /// so a change made to one of them through the clone also shows in the original.
        /// </summary>
        public virtual Object Clone()
        {
            return this.MemberwiseClone();
        }

    }
    
    public class ValidatorCustomList : List<ValidatorCustom>
    {
    }
}
