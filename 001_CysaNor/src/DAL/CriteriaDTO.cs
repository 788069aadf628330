using System;
using System.Text;
using CysaNor.Util;
using System.Data;
using System.Runtime.Serialization;

namespace CysaNor.DAL
{
    /// <summary>
    /// Classe utilizada para passar parâmetros de busca de forma dinâmica
    /// </summary>
    [Serializable]
    public class CriteriaDTO
    {
        /// <summary>
        /// Construtor da classe
        /// </summary>
        public CriteriaDTO()
        {
            // SortProperties starts as null, which GetOrderBy treats the same as an empty list and
            // turns into an empty string.
            this.SortProperties = null;
            // The default selects every column. The value is padded with spaces on both sides, so
            // any replacement list should keep the same spacing.
            this.Columns = " * ";
            // Created here so a new criteria object always has a parameter list, because
            // MustHaveROWNUM reads QueryDTOList.DataProvider without a null check.
            this.QueryDTOList = new QueryDTOList();
            this.MustUseSentSQL = false;
            // Text is the default. Only the (pCommandText, pCommandType) constructor changes it.
            this.CommandType = CommandType.Text;
           
        }

        /// <summary>
        /// Construtor da classe
        /// </summary>
        /// <param name="pNmObject">Nome do objeto.
        /// Object pode ser diferente do Name:
        /// oracleManager.SPOpenCursor.SP_OPEN_CRITERIA_CURSOR
        /// SPOpenCursor => Object (XML pra pesquisa)
        /// SP_OPEN_CRITERIA_CURSOR => Name (Nome da procedure na procedure)
        /// </param>
        public CriteriaDTO(string pNmObject, Type pEntityType, params string[] pSortProperties)
           : this()
        {
            this.NmObject = pNmObject;
            // With params, a call that passes no sort names gives an empty array rather than null,
            // and GetOrderBy returns an empty string for it.
            this.SortProperties = pSortProperties;
            this.EntityType = pEntityType;
        }

        /// <summary>
        /// Construtor da classe
        /// </summary>
        /// <param name="pNmObject">Nome do objeto.
        /// Object pode ser diferente do Name:
        /// oracleManager.SPOpenCursor.SP_OPEN_CRITERIA_CURSOR
        /// SPOpenCursor => Object (XML pra pesquisa)
        /// SP_OPEN_CRITERIA_CURSOR => Name (Nome da procedure na procedure)
        /// </param>
        public CriteriaDTO(string pNmObject, Type pEntityType)
            : this()
        {
            this.NmObject = pNmObject;
            this.EntityType = pEntityType;
        }

        /// <summary>
        /// Construtor da classe
        /// </summary>
        /// <param name="pNmObject">Nome do objeto.
        /// Object pode ser diferente do Name:
        /// oracleManager.SPOpenCursor.SP_OPEN_CRITERIA_CURSOR
        /// SPOpenCursor => Object (XML pra pesquisa)
        /// SP_OPEN_CRITERIA_CURSOR => Name (Nome da procedure na procedure)
        /// </param>
        public CriteriaDTO(string pNmObject, params string[] pSortProperties)
            : this()
        {
            this.NmObject = pNmObject;
            this.SortProperties = pSortProperties;
        }

        /// <summary>
        /// Construtor da classe
        /// </summary>
        /// <param name="pNmObject">Nome do objeto. Object pode ser diferente do Name:
        /// oracleManager.SPOpenCursor.SP_OPEN_CRITERIA_CURSOR
        /// SPOpenCursor => Object (XML pra pesquisa)
        /// SP_OPEN_CRITERIA_CURSOR => Name (Nome da procedure na procedure)</param>      
        /// <param name="pSortProperties">Ordendação separado por ',</param>
        public CriteriaDTO(string pNmObject, bool pAddBlankItem, params string[] pSortProperties)
           : this(pNmObject, pSortProperties)
        {
            // The chained constructor has already set NmObject and SortProperties before this line
            // runs.
            this.AddBlankItem = pAddBlankItem;
        }

        /// <summary>
        /// Construtor da classe
        /// </summary>
        /// <param name="pNmObject">Nome do objeto. Object pode ser diferente do Name:
        /// oracleManager.SPOpenCursor.SP_OPEN_CRITERIA_CURSOR
        /// SPOpenCursor => Object (XML pra pesquisa)
        /// SP_OPEN_CRITERIA_CURSOR => Name (Nome da procedure na procedure)</param>
        public CriteriaDTO(string pNmObject)
            : this()
        {
            this.NmObject = pNmObject;
        }

        /// <summary>
        /// Construtor da classe
        /// </summary>
        public CriteriaDTO(string pCommandText, CommandType pCommandType)
            : this()
        {
            // This is the only constructor that sets CommandText. NmObject and EntityType stay
            // null here.
            this.CommandText = pCommandText;
            this.CommandType = pCommandType;
        }

        #region === Overloads do parâmetro Entity na CriteriaDTO ===
       
        /// <summary>
        /// Indica se a consulta deve limitar os registros por ROWNUM (provider Oracle com QtRecords informado)
        /// </summary>
        public bool MustHaveROWNUM
        {
            get
            {
	            // The provider is matched by its full type name as a string, so a subclass or a
	            // renamed Oracle provider gives false. Convert.ToInt32 turns a null QtRecords into
	            // 0. For example, OracleDataProvider with QtRecords 50 gives true, and the same
	            // provider with QtRecords null gives false. A negative QtRecords also gives true.
	            if (this.QueryDTOList.DataProvider == null || this.QueryDTOList.DataProvider.GetType().FullName != "CysaNor.DAL.Provider.OracleDataProvider" || Convert.ToInt32(this.QtRecords) == 0)
                {
		            return false;
	            }
	            return true;
            }
        }

        /// <summary>
        /// Construtor da classe
        /// </summary>
        /// <param name="pEntityType">Tipo da entidade</param>
        public CriteriaDTO(Type pEntityType)
            : this()
        {
            this.EntityType = pEntityType;
        }

        /// <summary>
        /// Construtor da classe
        /// </summary>
        /// <param name="pEntityType">Tipo da entidade</param>
        /// <param name="pSortProperties">Propriedades para ordenação</param>
        public CriteriaDTO(Type pEntityType, params string[] pSortProperties)
            : this()
        {
            this.SortProperties = pSortProperties;
            this.EntityType = pEntityType;
        }
        #endregion

        #region === Props da CriteriaDTO ===

        /// <summary>
        /// Entidade
        /// </summary>
        public virtual Type EntityType { get; set; }

        /// <summary>
        /// Propriedades para Ordenação
        /// </summary>
        public string[] SortProperties { get; set; }

        /// <summary>
        /// Lista de parâmetros
        /// </summary>
        public QueryDTOList QueryDTOList { get; set; }
        /// <summary>
        /// Nome do Objeto
        /// Object pode ser diferente do Name:
        /// oracleManager.SPOpenCursor.SP_OPEN_CRITERIA_CURSOR
        /// SPOpenCursor => Object (XML pra pesquisa)
        /// SP_OPEN_CRITERIA_CURSOR => Name (Nome da procedure na procedure)
        /// </summary>
        public string NmObject { get; set; }

        /// <summary>
        /// Tipo de Comando. Detalhes: http://msdn.microsoft.com/en-us/library/system.data.commandtype.aspx
        /// </summary>
        [DataMember]
        public CommandType CommandType { get; set; }

        /// <summary>
        /// Lista de colunas separadas por vírgula (não terminar com vírgula).
        /// </summary>
        public string Columns { get; set; }

        /// <summary>
        /// Adiciona uma linha em branco na combo quando o ValueMember e o DisplayMember forem o mesmo.
        /// </summary>
        public bool AddBlankItem { get; set; }

        /// <summary>
        /// Usado somente quando utilizamos o datagrid para busca no QueryForm (junto com a property CMDColumns)
        /// </summary>
        public bool MustUseSentSQL { get; set; }

        /// <summary>
        /// Usado quando queremos apenas mandar um SQL pronto, assim definimos o CommandType para Text
        /// </summary>
        public string CommandText { get; set; }

        /// <summary>
        /// Qtd de registros que serão retornados do banco de dados
        /// </summary>
        public int? QtRecords { get; set; }

        #endregion

        /// <summary>
        /// Método para pegar Sort
        /// </summary>
        /// <returns></returns>
        internal string GetOrderBy()
        {
            // Only the first entry is checked for empty. Entries after it are appended as they
            // are, even when empty.
            if (SortProperties != null && SortProperties.Length > 0 && !string.IsNullOrEmpty(SortProperties[0]))
            {
                StringBuilder sortBuilder = new StringBuilder(" ORDER BY ");

                foreach (string sortPropertie in SortProperties)
                {
                    // Every entry, including the last, is followed by a comma. For {"NAME", "ID
                    // DESC"} the builder holds " ORDER BY NAME,ID DESC," before
                    // GetWithOutLastComma.
                    sortBuilder.Append(sortPropertie + ",");
                }

                return sortBuilder.GetWithOutLastComma();

            }
            else
            {
                // With no sort the result is empty rather than null, so callers can concatenate it
                // without a check.
                return string.Empty;
            }
        }
    }
}
