/*
 * Defines the message domain. MessageConstant holds numeric message ids and name strings, and
 * Message is the entity whose display text can be filled in by placeholder replacement.
 * FinalizerTypeConstant lists five finalizer type ids, and DynamicObjectXMLProject is an
 * exportable entity tied to a Project and a Menu. Message keeps its stored text in DeMessage and a
 * separate display copy. That copy falls back to the stored text and changes only through its
 * setter or SetDeMessageToDisplay, so DeMessage itself stays as loaded.
 */
using System;

using CysaNor.Entity.Core;

namespace CysaNor.Entity.Core
{
    #region Class: MessageConstant
    /// <summary>
    /// Holds integer message ids and string names for the Message entity; it has only constants and
    /// is never instantiated for state.
    /// </summary>
    [Serializable]
    public class MessageConstant
    {
        #region Message constant Ids

        /// <summary>
        /// Ids are sparse (1 to 4, then 72 upward and up to 202), so check every existing value
        /// before adding a new one to avoid a clash.
        /// </summary>
        public const Int32 USUARIO_NAO_CADASTRADO = 1;
        public const Int32 SENHA_INVALIDA = 2;
        public const Int32 SENHA_OBRIGATORIA = 3;
        public const Int32 LOGIN_OBRIGATORIO = 4;
        public const Int32 SENHA_CONFIRMACAO_DIFERENTES = 72;
        public const Int32 CAMPO_NOVA_SENHA_OBRIGATORIO = 73;
        public const Int32 CONFIRMACAO_SENHA_OBRIGATORIO = 74;
        public const Int32 SENHA_IGUAL = 75;
        public const Int32 CAMPO_SENHA_OBRIGATORIO = 76;
        public const Int32 SENHA_MINIMO_CARACTERES = 103;
        public const Int32 SENHA_IGUAL_LOGIN = 106;
        public const Int32 SENHA_IGUAL_ULTIMAS = 107;
        public const Int32 SENHA_LETRA_E_NUMERO = 110;
        public const Int32 SENHA_FRACA_REPETIDOS = 201;
        public const Int32 SENHA_FRACA_REGEX = 202;
        public const Int32 USUARIO_INATIVO = 137;
        public const Int32 USUARIO_INATIVO_POR_SENHA_INVALIDA = 150;

        #endregion

        #region Mapping name

        #region Class Message

        /// <summary>
        /// Each name appears in three spellings: as written, upper-case with underscores, and
        /// prefixed with "Message.". Keep all three in step when a property is renamed.
        /// </summary>
        public const String MESSAGE = "MESSAGE";
        public const String DeMessage = "DeMessage";
        public const String DE_MESSAGE = "DE_MESSAGE";
        public const String MessageDeMessage = "Message.DeMessage";
        public const String Culture = "Culture";
        public const String ID_CULTURE = "ID_CULTURE";
        public const String MessageCulture = "Message.Culture";
        public const String IdMessage = "IdMessage";
        public const String ID_MESSAGE = "ID_MESSAGE";
        public const String MessageIdMessage = "Message.IdMessage";

        #endregion

        #region Constant

        public const String NmConstant = "NmConstant";
        public const String NM_CONSTANT = "NM_CONSTANT";
        public const String MessageNmConstant = "Message.NmConstant";

        #endregion

        #endregion
    }
    #endregion    
    
    #region Domain Object: Message

    /// <summary>
    /// A message entity with an id, a constant name and text, plus optional validator links and a
    /// per-instance display text used when placeholders are filled in.
    /// </summary>
    [Serializable]
    public class Message : EntityBase, ICloneable
    {
        /// <summary>
        /// Null means no display text has been set yet, so the getter falls back to DeMessage.
        /// </summary>
        private String deMessageToDisplay;

        #region Constructors
        public Message() { }

        public Message(Int32 pIdMessage)
        {
            this.IdMessage = pIdMessage;
        }

        public Message(String pDeMessage)
        {
            this.DeMessage = pDeMessage;
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone is shallow, so the copy shares the same Validator and ValidatorCustom
        /// instances with the original.
        /// </summary>
        public virtual Object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #region properties
        public virtual Int32 IdMessage { get; set; }
        public virtual String NmConstant { get; set; }
        public virtual String DeMessage { get; set; }
        public virtual Validator Validator { get; set; }
        public virtual ValidatorCustom ValidatorCustom { get; set; }

        #endregion

        #region DTO properties

        public virtual String DeMessageToDisplay
        {
            // Reading before any set or replace returns DeMessage itself, and null if DeMessage is
            // null.
            get { return this.deMessageToDisplay == null ? this.DeMessage : this.deMessageToDisplay; }
            set { this.deMessageToDisplay = value; }
        }

        /// <summary>
        /// On the first call the display text starts from DeMessage, and later calls keep editing
        /// that copy. Example: DeMessage "Field {0} required", key "{0}", text "Name" gives "Field
        /// Name required". If both DeMessage and the display text are null, IndexOf throws
        /// NullReferenceException.
        /// </summary>
        public virtual void SetDeMessageToDisplay(String pKey, String pTextToReplace)
        {
            if (this.deMessageToDisplay == null)
                this.deMessageToDisplay = this.DeMessage;

            // Replace swaps every occurrence of the key. A missing key leaves the text unchanged,
            // and once a key has been replaced, a later call with the same key finds nothing.
            if (this.deMessageToDisplay.IndexOf(pKey) != -1)
                this.deMessageToDisplay = this.deMessageToDisplay.Replace(pKey, pTextToReplace);
        }

        #endregion
    }
    #endregion

    #region Class: FinalizerTypeConstant
    /// <summary>
    /// Integer ids 1 to 5 for finalizer types: telephone, mailing, project, none and blocked.
    /// </summary>
    [Serializable]
    public class FinalizerTypeConstant
    {
        public const Int32 IdFinalizerTypeTelephone = 1;
        public const Int32 IdFinalizerTypeMailing = 2;
        public const Int32 IdFinalizerTypeProject = 3;
        public const Int32 IdFinalizerTypeNone = 4;
        public const Int32 IdFinalizerTypeBlocked = 5;
    }
    #endregion

    #region Domain Object: DynamicObjectXMLProject
    [Serializable]
    public class DynamicObjectXMLProject : EntityBase, IExportable
    {
        public virtual Int64 IdDynamicObjectXMLProject { get; set; }
        public virtual Project Project { get; set; }
        public virtual Menu Menu { get; set; }
        public virtual Int32 IdDynamicObjectType { get; set; }
        public virtual String DeBindListXMLPath { get; set; }

        #region IExportable Members

        /// <summary>
        /// Exposes the 64-bit key as Int32 for IExportable. The getter narrows it with an explicit
        /// cast, and the setter widens it implicitly.
        /// </summary>
        public Int32 Id
        {
            get{return (Int32)IdDynamicObjectXMLProject;}
            set { IdDynamicObjectXMLProject = value; }
        }

        public Int32 IdBrivalor { get; set; }
         
        #endregion
    }
    #endregion
}
