namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Atributos estáticos da classe Script.
    /// </summary>
    /// <!-- Serializable -->
    [System.Serializable]
    public class ScriptConstant
    {
        /// <summary>
        /// Id do Script.
        /// </summary>
        public const string ID_SCRIPT = "ID_SCRIPT";
    }
}
