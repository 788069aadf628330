using System;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// A configuration value that projects, sub-projects, devices, network users and
    /// human-resources logs point to.
    /// </summary>
    [Serializable]
    public class AttributeValue : EntityBase
    {
        public AttributeValue()
        {
        }

        public virtual int IdAttributeValue { get; set; }
    }
}
