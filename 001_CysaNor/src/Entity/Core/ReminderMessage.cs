using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Classe que iriá tratar a lista de lembretes
    /// </summary>
    [Serializable()]
    public class ReminderMessageList : List<ReminderMessage>
    {
        public ReminderMessageList()
        {
        }

        #region Métodos
        /// <summary>
        /// Returns a new list of the reminders whose IdProject equals the argument, in their
        /// original order. When none match it returns an empty list, never null. Adding to or
        /// removing from the returned list leaves this one unchanged.
        /// </summary>
        public List<ReminderMessage> GetReminderListByIdProject(Int32 IdProject)
        {
            IEnumerable<ReminderMessage> reminderListFiltered =
                from r in this
                where r.IdProject == IdProject

                select r;

            return reminderListFiltered.ToList();
        }

        #endregion
    }

    [Serializable()]
    public class ReminderMessageConstant
    {
        /// <summary>
        /// Project names the association, while ID_PROJECT is the upper-case id name. IdProduct has
        /// no upper-case partner here.
        /// </summary>
        public const string IdReminderMessage = "IdReminderMessage";
        public const string ID_REMINDER_MESSAGE = "ID_REMINDER_MESSAGE";

        public const string DeReminderMessage = "DeReminderMessage";
        public const string DE_REMINDER_MESSAGE = "DE_REMINDER_MESSAGE";

        public const string REMINDER_MESSAGE = "REMINDER_MESSAGE";

        public const string Project = "Project";
        public const string ID_PROJECT = "ID_PROJECT";

        public const string IdProduct = "IdProduct";
    }

    [Serializable()]
    public class ReminderMessage: EntityBase
    {
        #region Contrutores
        public ReminderMessage()
        {
            // New reminders start with HasValidation false, so callers must set it to true for the
            // component to activate the reminder.
            HasValidation = false;
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// Propriedade que trata a Chave primária
        /// </summary>
        public virtual Int32 IdReminderMessage
        {
            get;
            set;
        }
        /// <summary>
        /// texto que irá identificar o conteúdo do lembrete
        /// </summary>
        public virtual string DeReminderMessage
        {
            get;
            set;
        }
        /// <summary>
        /// Campo que irá associar o lembrete ao projeto correspondente
        /// </summary>
        public virtual Int32 IdProject
        {
            get;
            set;
        }
        /// <summary>
        /// Propriedade que irá associar o lembrete ao Produto
        /// </summary>
        public virtual Int32 IdProduct
        {
            get;
            set;
        }
        /// <summary>
        /// Campo que irá relacionar o lembrete a um validador
        /// </summary>
        public virtual Int32 IdValidator
        {
            get;
            set;
        }
        /// <summary>
        /// Propriedade Que irá informar o componente que o remiders vai ser ativado.       
        /// </summary>
        public Boolean HasValidation
        {
            get;
            set;
        }
        #endregion
    }
}
