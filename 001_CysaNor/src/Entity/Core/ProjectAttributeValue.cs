/*
 * Serializable entity linking one Project to one AttributeValue, identified by its own integer
 * IdProjectAttributeValue.
 */
using System;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class ProjectAttributeValue : EntityBase
    {
		public ProjectAttributeValue() {}
		
		#region Properties
		public virtual AttributeValue AttributeValue { get; set; }

		public virtual Project Project { get; set; }

        public virtual Int32 IdProjectAttributeValue { get; set; }
		#endregion
    }
}
