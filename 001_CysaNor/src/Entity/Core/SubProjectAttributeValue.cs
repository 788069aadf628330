/*
 * Models the link between one SubProject and one AttributeValue as an entity with its own integer
 * id. The file also defines a list type and a set of string constants that name its members.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using System.Xml.Serialization;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class SubProjectAttributeValueList : List<SubProjectAttributeValue>{}

    /// <summary>
    /// Members are named here in up to three forms: the property name, an upper-case underscored
    /// name and a dotted, qualified name. Nothing ties these strings to the properties, so callers
    /// must use them exactly as written.
    /// </summary>
    [Serializable]
    public class SubProjectAttributeValueConstant
    {
        public const string AttributeValue = "AttributeValue";
        public const string ID_ATTRIBUTE_VALUE = "ID_ATTRIBUTE_VALUE";
        public const string SubProjectAttributeValueParameter = "ProjectAttributeValue.IdAttributeValue";
        public const string SubProject = "SubProject";
        public const string ID_SUB_PROJECT = "ID_SUB_PROJECT";
        public const string SubProjectAttributeValueSubProject = "SubProjectAttributeValue.IdSubProject";
        public const string IdSubProjectAttributeValue = "IdSubProjectAttributeValue";
        public const string ID_SUB_PROJECT_ATTRIBUTE_VALUE = "ID_SUB_PROJECT_ATTRIBUTE_VALUE";
        public const string SubProjectAttributeValueIdSubProjectAttributeValue = "SubProjectParameter.IdSubProjectAttributeValue";
    }

    /// <summary>
    /// AttributeValue and SubProject hold whole related objects rather than their ids.
    /// IdSubProjectAttributeValue is the link's own integer id.
    /// </summary>
    [Serializable]
    public class SubProjectAttributeValue : EntityBase
    {
        #region Constructor

        public SubProjectAttributeValue() {}

        #endregion

        #region Atributos

        /// <summary>
        /// AttributeValue
        /// </summary>
        public virtual AttributeValue AttributeValue
        {
            get; set;
        }


        /// <summary>
        /// SubProject
        /// </summary>
        public virtual SubProject SubProject
        {
            get; set;
        }

        /// <summary>
        /// IdSubProjectAttributeValue
        /// </summary>
        public virtual int IdSubProjectAttributeValue
        {
            get;
            set;
        }

        #endregion
    }
}
