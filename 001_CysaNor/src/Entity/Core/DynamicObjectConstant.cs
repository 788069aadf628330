/*
 * Holds the column name for a dynamic object's type, plus one integer id for each kind of dynamic
 * object.
 */
namespace CysaNor.Entity.Core {
    public class DynamicObjectConstant {
        public const string ID_DYNAMIC_OBJECT_TYPE = "ID_DYNAMIC_OBJECT_TYPE";
        public const int IdQuery = 1;
        public const int IdEditorScaffold = 2;
        public const int IdAction = 3;
        public const int IdReport = 4;
        public const int IdLayoutGroup = 5;

    }
}
