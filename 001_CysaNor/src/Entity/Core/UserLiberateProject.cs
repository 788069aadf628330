/*
 * Models an entity that ties one User, one Project and one Liberate together under its own integer
 * id. The file also defines a list type and constants naming each member.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using System.Xml.Serialization;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class UserLiberateProjectList : List<UserLiberateProject>{}

    /// <summary>
    /// Each reference appears as its property name and its upper-case underscored id name. Unlike
    /// the other constant classes in this code, there are no dotted, qualified forms.
    /// </summary>
    [Serializable]
    public class UserLiberateProjectConstant
    {
        public const string Liberate = "Liberate";
        public const string ID_LIBERATE = "ID_LIBERATE";
        public const string Project = "Project";
        public const string ID_PROJECT = "ID_PROJECT";
        public const string User = "User";
        public const string ID_USER = "ID_USER";
        public const string IdUserLiberateProject = "IdUserLiberateProject";
        public const string ID_USER_LIBERATE_PROJECT = "ID_USER_LIBERATE_PROJECT";
    }

    /// <summary>
    /// The three references are held as whole objects with no validation, so any of them may be
    /// null until set.
    /// </summary>
    [Serializable]
    public class UserLiberateProject : EntityBase
    {
        #region Constructor

        public UserLiberateProject() {}

        #endregion

        #region Atributos

        /// <summary>
        /// Liberate
        /// </summary>
        public virtual Liberate Liberate
        {
            get; set;
        }


        /// <summary>
        /// Project
        /// </summary>
        public virtual Project Project
        {
            get; set;
        }


        /// <summary>
        /// User
        /// </summary>
        public virtual User User
        {
            get; set;
        }

        /// <summary>
        /// IdUserLiberateProject
        /// </summary>
        public virtual int IdUserLiberateProject
        {
            get;
            set;
        }

        #endregion
    }
}
