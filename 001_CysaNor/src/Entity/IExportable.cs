namespace CysaNor.Entity {
    using Entity.Core;

    /// <summary>
    /// Implementers expose two settable integer identifiers, both required by the contract.
    /// </summary>
    public interface IExportable {
        int IdBrivalor { get; set; }
        int Id { get; set; }
    }
}
