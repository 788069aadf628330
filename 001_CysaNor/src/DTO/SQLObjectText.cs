namespace CysaNor.DTO
{
    /// <summary>
    /// DTO para SQLObjectText.
    /// </summary>
    [System.Serializable]
    public class SQLObjectText
    {
        /// <summary>
        /// Nome do Objeto.
        /// </summary>
        public string NmObject { get; set; }

        /// <summary>
        /// Texto do SQL.
        /// </summary>
        public string SQLText { get; set; }
    }
}
