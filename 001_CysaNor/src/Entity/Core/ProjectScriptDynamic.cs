/*
 * Defines an entity that links a ScriptDynamic and a Project to a module id, a numeric type and a
 * show-on value. It comes with a list type that returns the first entry matching all three
 * numbers, a constants class holding three upper-case name strings, and show-on values of 1, 2 and
 * 4.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace CysaNor.Entity.Core
{
    [Serializable()]
    public class ProjectScriptDynamicConstant
    {
        public const string PROJECT_SCRIPT_DYNAMIC      = "PROJECT_SCRIPT_DYNAMIC";
        public const string VW_PROJECT_SCRIPT_DYNAMIC   = "VW_PROJECT_SCRIPT_DYNAMIC";
        public const string NU_SCRIPT_DYNAMIC_TYPE      = "NU_SCRIPT_DYNAMIC_TYPE";
    }

    [Serializable()]
    public class ProjectScriptDynamicList : List<ProjectScriptDynamic>
    {
        /// <summary>
        /// Retorna o primeiro ScriptDynamic encontrado ou null quando não houver nenhum
        /// </summary>
        /// <param name="pNuScriptDynamicType"></param>
        /// <param name="pIdModule"></param>
        /// <param name="pIdScriptDynamicShowOn"></param>
        /// <returns></returns>
        public ProjectScriptDynamic GetProjectScriptDynamic(  Int32 pNuScriptDynamicType, 
                                                              Int32 pIdModule, 
                                                              Int32 pIdScriptDynamicShowOn )
        {
            // The query is deferred. Count() runs the filter over the whole list, and ElementAt(0)
            // runs it again up to the first match, so the earliest matching entry in list order
            // wins. For example, if items 1 and 2 both match, item 1 is returned. All three ints
            // must be equal for a match, and no match gives null.
            IEnumerable<ProjectScriptDynamic> result =
                from ps in this
                where ps.IdModule == pIdModule &&
                      ps.NuScriptDynamicType == pNuScriptDynamicType &&
                      ps.IdScriptDynamicShowOn == pIdScriptDynamicShowOn
                select ps;
        
            /* Caso seja maior que 1, causava uma inconsistencia
             * onde não era possível definir qual o o ScriptDynamic seria executado
             */
            if (result.Count() > 0)
                return result.ElementAt(0);
            else
                return null;
        }
    }

    /// <summary>
    /// Classe que possibilitará realizar validações dinâmicas
    /// </summary>
    [Serializable()]
    public class ProjectScriptDynamic: EntityBase
    {

        public ProjectScriptDynamic ()
	    {
	    }

        public virtual Int32 IdProjectScriptDynamic
        {
            get;
            set;
        }

        /// <summary>
        /// ScriptDynamic and Project are object references, while module, type and show-on are
        /// plain ints that the list lookup filters on.
        /// </summary>
        public virtual ScriptDynamic ScriptDynamic
        {
            get;
            set;
        }

        public virtual Project Project
        {
            get;
            set;
        }

        public virtual Int32 IdModule
        {
            get;
            set;
        }

        public virtual Int32 NuScriptDynamicType
        {
            get;
            set;
        }

        public virtual Int32 IdScriptDynamicShowOn
        {
            get;
            set;
        }
    }

    public class ScriptDynamicShowOnConstant
    {
        public const Int32 ScriptDynamicShowOnStart = 1;
        public const Int32 ScriptDynamicShowOnFinish = 2;
        /// <summary>
        /// The values are powers of two, but the lookup compares IdScriptDynamicShowOn with ==. A
        /// combined value such as 3 therefore matches only an entry that stores exactly 3, not
        /// entries storing 1 or 2.
        /// </summary>
        public const Int32 ScriptDynamicShowOnKeyPress = 4;
    }
   
}
