/*
 * Adds a bind-list XML path, a menu and a theme to EntityBase for subclasses such as Action.
 */
using System;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class DynamicObjectBase : EntityBase
    {
        public virtual string DeBindListXMLPath { get; set; }
        public virtual Menu Menu { get; set; }
        public virtual string DeTheme { get; set; }
    }
}
