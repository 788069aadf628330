/*
 * Defines the UserQuestionLogin entity, a login question with its text, a user column name and an
 * active flag built on EntityBase, together with string constants that spell each property's name
 * two ways.
 */
using System;

namespace CysaNor.Entity.Core {

    [Serializable]
    public class UserQuestionLoginConstant {

        // UserQuestionLogin
        public const string IdUserQuestionLogin = "IdUserQuestionLogin";
        /// <summary>
        /// Each pair gives the property name as written in C#, then the same name in upper-case
        /// underscore form.
        /// </summary>
        public const string ID_USER_QUESTION_LOGIN = "ID_USER_QUESTION_LOGIN";

        public const string DeQuestion = "DeQuestion";
        public const string DE_QUESTION = "DE_QUESTION";

        public const string NmUserColumn = "NmUserColumn";
        public const string NM_USER_COLUMN = "NM_USER_COLUMN";

        public const string IsActive = "IsActive";
        public const string IS_ACTIVE = "IS_ACTIVE";

    }

    [Serializable]
    public class UserQuestionLogin : EntityBase {

        public UserQuestionLogin() { }

        public virtual int IdUserQuestionLogin { get; set; }
        public virtual string DeQuestion { get; set; }
        public virtual string NmUserColumn { get; set; }
        public virtual bool IsActive { get; set; }

    }

}
