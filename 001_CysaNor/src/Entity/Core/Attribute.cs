/*
 * Defines an attribute record holding a name, a description, a numeric id and a database type
 * name, along with a serializable list type for groups of these records. A constants class holds
 * matching field names as plain strings. It also holds names of settings such as login, session
 * and human-resources switches.
 */
#region Using

using System;
using System.Collections.Generic;
using CysaNor.Entity;

#endregion

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class AttributeList : List<Attribute>
    {}
    
    [Serializable]
    public class AttributeConstant
    {
        #region Constants

        /// <summary>
        /// Most fields appear in three string forms: the property name, an upper-case underscored
        /// name, and a dotted name prefixed with an owning type.
        /// </summary>
        public const string NmAttribute = "NmAttribute";
        public const string NM_ATTRIBUTE = "NM_ATTRIBUTE";
        public const string AttributeNmAttribute = "Attribute.NmAttribute";
        public const string DeAttribute = "DeParameter";
        public const string DE_ATTRIBUTE = "DE_ATTRIBUTE";
        public const string AttributeDeAttribute = "Attribute.DeAttribute";
        public const string IdAttribute = "IdAttribute";
        public const string ID_PARAMETER = "ID_ATTRIBUTE";
        public const string AttributeIdAttribute = "Attribute.IdAttribute";
        public const string NmDbType = "NmDbType";
        public const string NM_DB_TYPE = "NM_DB_TYPE";
        public const string ParameterNmDbType = "Parameter.NmDbType";
        /// <summary>
        /// From here on, each constant has a single form and matches no property of Attribute.
        /// </summary>
        public const string IsHumanResourcesActive = "IsHumanResourcesActive";
        public const string IsActivityFormActive = "IsActivityFormActive";
        public const string IdHumanResources = "IdHumanResources";
        public const string IdHumanResourcesReport = "IdHumanResourcesReport";
        public const string AllowMultiplesInstances = "AllowMultiplesInstances";
        public const string IsAllowLockHumanResources = "IsAllowLockHumanResources";
        public const string IsAllowUserQuestionLogin = "IsAllowUserQuestionLogin";
        public const string HasSessionControl = "HasSessionControl";
        public const string MustUpdateDtLastLogin = "MustUpdateDtLastLogin";

        #endregion
    }

    [Serializable]
    public class Attribute : EntityBase
    {
        public Attribute()
		{
		}

        public virtual string NmAttribute { get; set; }
        public virtual string DeAttribute { get; set; }
        public virtual int IdAttribute { get; set; }
        public virtual string NmDbType { get; set; }
    }
}
