/*
 * A list of project scripts with lookups by call type. For script items, call type 0 merges the
 * items of every entry instead of filtering.
 */
using System.Collections.Generic;
using CysaNor.Entity.Core;
using System.Linq;
using System;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class ProjectScriptList : List<ProjectScript>
    {
        public bool HasProjectScriptByIdCallType(int pIdCallType)
        {
            IEnumerable<ProjectScript> mmList = this.Where(ps => ps.IdCallType == pIdCallType);
            return (mmList.Count() > 0);
        }

        public List<ProjectScript> GetProjectScriptListByIdCallType(int pIdCallType)
        {
            IEnumerable<ProjectScript> mmList = this.Where(ps => ps.IdCallType == pIdCallType);
            return mmList.ToList();
        }

        public ProjectScript GetProjectScriptByIdCallType(int pIdCallType)
        {
            IEnumerable<ProjectScript> mmList = this.Where(ps => ps.IdCallType == pIdCallType);
            // Throws when no entry matches, so check HasProjectScriptByIdCallType first. With
            // several matches, the first in list order wins.
            return mmList.ElementAt(0);
        }

        public ScriptItemList GetScriptItemListByIdCallType(int pIdCallType)
        {
            // Example: entries with call types 1 and 2 holding items [a, b] and [c]. Call type 2
            // gives [c], 3 gives null, and 0 gives a new list [a, b, c].
            if (pIdCallType != 0)
            {
                IEnumerable<ScriptItemList> mmList = this.Where(ps => ps.IdCallType == pIdCallType).Select(ps => ps.ScriptItemList);
                if (mmList.Count() > 0)
                {
                    return mmList.ElementAt(0);
                }
                return null;
            }
            else
            {
                ScriptItemList result = new ScriptItemList();

                foreach (ProjectScript projectScript in this)
                {
                    // AddRange throws if an entry's ScriptItemList is null.
                    result.AddRange(projectScript.ScriptItemList);
                }

                return result;
            }
        }
    }
}
