/*
 * Gathers constants for menu queries: the names of five menu-list views, four fixed menu ids, and
 * three spellings for each of eight names.
 */
using System;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class MenuConstant
    {
        public const string VW_DEVICE_MENU_LIST = "VW_DEVICE_MENU_LIST";
        public const string VW_NETWORK_USER_MENU_LIST = "VW_NETWORK_USER_MENU_LIST";
        public const string VW_USER_MENU_LIST = "VW_USER_MENU_LIST";
        public const string VW_ROLE_MENU_LIST = "VW_ROLE_MENU_LIST";
        public const string VW_PROJECT_MENU_LIST = "VW_PROJECT_MENU_LIST";
        
        
        /// <summary>
        /// Fixed menu ids that other code refers to by name rather than by number.
        /// </summary>
        public const int IdMenuPending = 97;
        public const int IdMenuAttend = 98;
        public const int IdMenuAudit = 99;
        public const int IdMenuMaintain = 100;

        
        /// <summary>
        /// Each group of three gives the property name, the upper-case underscore name and the path
        /// qualified with "Menu.". For example: DeMenu, DE_MENU and Menu.DeMenu.
        /// </summary>
        public const string DeMenu = "DeMenu";
        public const string DE_MENU = "DE_MENU";
        public const string MenuDeMenu = "Menu.DeMenu";

        public const string Context = "Context";
        public const string ID_CONTEXT = "ID_CONTEXT";
        public const string MenuContext = "Menu.Context";

        public const string IdMenu = "IdMenu";
        public const string ID_MENU = "ID_MENU";
        public const string MenuIdMenu = "Menu.IdMenu";

        /// <summary>
        /// For the parent link the property is MenuParent while the underscore name is
        /// ID_MENU_PARENT, so these two differ in more than case.
        /// </summary>
        public const string MenuParent = "MenuParent";
        public const string ID_MENU_PARENT = "ID_MENU_PARENT";
        public const string MenuMenuParent = "Menu.MenuParent";

        public const string IsActive = "IsActive";
        public const string IS_ACTIVE = "IS_ACTIVE";
        public const string MenuIsActive = "Menu.IsActive";

        public const string IsParent = "IsParent";
        public const string IS_PARENT = "IS_PARENT";
        public const string MenuIsParent = "Menu.IsParent";

        public const string NuOrder = "NuOrder";
        public const string NU_ORDER = "NU_ORDER";
        public const string MenuNuOrder = "Menu.NuOrder";

        public const string Url = "Url";
        public const string URL = "URL";
        public const string MenuUrl = "Menu.Url";
    }
}
