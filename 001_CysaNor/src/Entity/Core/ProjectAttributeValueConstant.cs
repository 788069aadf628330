/*
 * Name constants for ProjectAttributeValue in threes: property name, upper-case column name and
 * dotted path. For the two references, the property constants name the reference itself, while the
 * column and path names end in the referenced id.
 */
using System;

namespace CysaNor.Entity.Core
{
	[Serializable]
    public class ProjectAttributeValueConstant
    {
		public const string AttributeValue = "AttributeValue";
		public const string ID_ATTRIBUTE_VALUE = "ID_ATTRIBUTE_VALUE";
		public const string ProjectAttributeValueParameter = "ProjectAttributeValue.IdAttributeValue";
		public const string Project = "Project";
		public const string ID_PROJECT = "ID_PROJECT";
		public const string ProjectAttributeValueProject = "ProjectAttributeValue.IdProject";
		public const string IdProjectAttributeValue = "IdProjectAttributeValue";
		public const string ID_PROJECT_ATTRIBUTE_VALUE = "ID_PROJECT_ATTRIBUTE_VALUE";
		public const string ProjectAttributeValueIdProjectAttributeValue = "ProjectParameter.IdProjectAttributeValue";
    }
}
