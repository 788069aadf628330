/*
 * Serializable named collection type for ProjectAttributeValue items that adds nothing to List.
 */
using System;
using System.Collections.Generic;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class ProjectAttributeValueList : List<ProjectAttributeValue>
    {
        public ProjectAttributeValueList() {}
    }
}
