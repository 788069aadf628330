namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Atributos estáticos da classe MenuType.
    /// </summary>
    /// <!-- Serializable -->
    [System.Serializable]
    public class MenuTypeConstant
    {
        /// <summary>
        /// Id do TipoMenu.
        /// </summary>
        public const string ID_MENU_TYPE = "ID_MENU_TYPE";

        /// <summary>
        /// Descricao do Tipo.
        /// </summary>
        public const string DE_MENU_TYPE = "DE_MENU_TYPE";

        /// <summary>
        /// Id de acesso por aplicativo.
        /// </summary>
        public const int IdApplication = 1;

        /// <summary>
        /// Id de acesso por relatorio.
        /// </summary>
        public const int IdReport = 4;
    }
}
