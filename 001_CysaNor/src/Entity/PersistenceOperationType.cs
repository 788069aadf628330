namespace CysaNor.Entity {
    /// <summary>
    /// Operation kinds; Invalid is zero, so an unset value reads as Invalid.
    /// </summary>
    public enum PersistenceOperationType {
        Invalid,
        Insert,
        Update,
        Delete,
        Keep
    }
}
