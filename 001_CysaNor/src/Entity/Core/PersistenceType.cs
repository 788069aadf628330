namespace CysaNor.Entity.Core {

    /// <summary>
    /// Persistence modes start at 1, so the zero default has no name.
    /// </summary>
    public enum PersistenceType {
        WithORM = 1,
        Dynamic = 2,
    }
}
