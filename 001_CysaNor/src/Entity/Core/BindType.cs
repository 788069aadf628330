/*
 * Binding modes; None is zero and therefore the default value.
 */
namespace CysaNor.Entity.Core {
    public enum BindType {
        None,
        Direct,
        NestedObjectOneLevel
    }
}
