/*
 * Gathers fixed names for action data, mostly as pairs of a PascalCase name and an upper-case
 * underscore form, plus two integer ids.
 */
using System;

namespace CysaNor.Entity.Core
{
	[Serializable]
	public class ActionConstant
	{
		public const int IdSuccess = 1;
		public const int IdWarning = 2;

		public const string DeBindListXmlPath = "DeBindListXmlPath";
		public const string DE_BIND_LIST_XML_PATH = "DE_BIND_LIST_XML_PATH";

		public const string DeTheme = "DeTheme";
		public const string DE_THEME = "DE_THEME";

		public const string IdAction = "IdAction";
		public const string ID_ACTION = "ID_ACTION";

		/// <summary>
		/// Unlike the other pairs, the PascalCase Menu pairs with ID_MENU, not with an upper-case
		/// form of its own name.
		/// </summary>
		public const string Menu = "Menu";
		public const string ID_MENU = "ID_MENU";

		public const string NmAction = "NmAction";
		public const string NM_ACTION = "NM_ACTION";

		public const string NmClass = "NmClass";
		public const string NM_CLASS = "NM_CLASS";

		public const string NmMethod = "NmMethod";
		public const string NM_METHOD = "NM_METHOD";

		public const string Url = "Url";
		public const string URL = "URL";

		public const string ACTION = "ACTION";
	}
}
