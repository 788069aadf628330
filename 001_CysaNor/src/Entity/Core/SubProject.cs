/*
 * Defines a serializable sub-project entity holding an integer id, a description, an active flag
 * and a list of attribute values. It also defines a list type for holding several of them and a
 * set of string constants that spell out its property names.
 */
using System;
using System.Collections.Generic;
using NHibernate;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class SubProjectList : List<SubProject>
    {
        public SubProjectList() : base()
        {
        }
    }

    [Serializable]
    public class SubProjectConstant
    {
        public SubProjectConstant()
        {
        }

        /// <summary>
        /// Each of the first three properties has three string forms here: the bare name, an
        /// upper-case underscore form, and the name prefixed with "SubProject.".
        /// </summary>
        public const string IdSubProject = "IdSubProject";
        public const string ID_SUB_PROJECT = "ID_SUB_PROJECT";
        public const string SubProjectIdSubProject = "SubProject.IdSubProject";
        public const string DeSubProject = "DeSubProject";
        public const string DE_SUB_PROJECT = "DE_SUB_PROJECT";
        public const string ProjectDeProject = "SubProject.DeSubProject";
        public const string IsActive = "IsActive";
        public const string IS_ACTIVE = "IS_ACTIVE";
        public const string SubProjectIsActive = "SubProject.IsActive";
    }

    [System.Serializable]
    public class SubProject : EntityBase {
        public SubProject() {
            ;
        }

        /// <summary>
        /// Sets only the id, so DeSubProject and SubProjectAttributeValueList stay null and
        /// IsActive stays false.
        /// </summary>
        public SubProject( int pIdSubProject ) {
            IdSubProject = pIdSubProject;
        }

        public virtual int IdSubProject { get; set; }
        public virtual string DeSubProject { get; set; }
        public virtual bool IsActive { get; set; }
        public virtual SubProjectAttributeValueList SubProjectAttributeValueList { get; set; }
    }
}
