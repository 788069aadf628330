/*
 * String constants naming project-script data sources, one plain and one with a VW_ prefix.
 */
using System;

namespace CysaNor.Entity.Core
{

    [Serializable]
    public class ProjectScriptConstant
    {

        public const string PROJECT_SCRIPT = "PROJECT_SCRIPT";

        public const string VW_PROJECT_SCRIPT = "VW_PROJECT_SCRIPT";

        
    }
}
