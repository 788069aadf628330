/*
 * A list of menus whose lookup reports whether at least one entry has the given IdMenu; duplicates
 * still count as found.
 */
using System.Collections.Generic;
using CysaNor.Entity.Core;
using System.Linq;
using System;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class MenuList : List<Menu>
    {
        public bool HasMenuByIdMenu(int pIdMenu)
        {
            IEnumerable<Menu> edList = this.Where(m => m.IdMenu == pIdMenu);
            return (edList.Count() > 0);
        }
    }
}
