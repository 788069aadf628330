using System;
using System.Data;

namespace CysaNor.DAL
{
    /// <summary>
    /// Definição do Parâmetro da Query
    /// </summary>
    [Serializable]
    public class QueryDTO
    {
        /// <summary>
        /// Construtor padrão do objeto
        /// </summary>
        public QueryDTO()
        {
            // These defaults hold only for constructors that chain to this(). The two constructors
            // without that chain leave QueryType at its enum zero value.
            this.QueryType = QueryType.Equal;
            this.ParameterDirection = ParameterDirection.Input;
            this.OnlyAddParentheses = false;
        }

        /// <summary>
        /// Construtor do objeto
        /// </summary>
        /// <param name="pName">Nome na SP</param>
        /// <param name="pValue">Valor passado</param>
        /// <param name="pQueryType">Tipo de query</param>
        /// <param name="pDbType">Tipo do dado</param>
        public QueryDTO(string pName, object pValue, QueryType pQueryType, DbType pDbType) :
            this()
        {
            this.Name = pName;
            this.Value = pValue;
            this.QueryType = pQueryType;
            this.DbType = pDbType;
        }

        /// <summary>
        /// parenteses e tipos query
        /// </summary>
        /// <param name="pName"></param>
        /// <param name="pValue"></param>
        /// <param name="pQueryType"></param>
        /// <param name="pParenthesesType"></param>
        public QueryDTO(string pName, object pValue, QueryType pQueryType,
            ParenthesesType pParenthesesType)  : this(pName, pValue, pQueryType)
        {
            // The three-argument constructor runs first and sets Name, Value and QueryType. Only
            // the parenthesis setting is added here.
            this.ParenthesesType = pParenthesesType;
        }

        /// <summary>
        /// Construtor do objeto
        /// </summary>
        /// <param name="pName">Nome na SP</param>
        /// <param name="pValue">Valor passado</param>
        /// <param name="pQueryType">Tipo de query</param>
        public QueryDTO(string pName, object pValue, QueryType pQueryType) :
            this()
        {
            this.Name = pName;
            this.Value = pValue;
            this.QueryType = pQueryType;
        }

        #region === Overloads do construtor para Between Fields ===

        /// <summary>
        /// Construtor do objeto para BetweenFields
        /// </summary>
        /// <param name="pValue">Valor passado</param>
        /// <param name="pFieldStart">Campo inicial</param>
        /// <param name="pFieldFinish">Campo final</param>
        /// <param name="pQueryType">Tipo de query</param>
        /// <param name="pParenthesesType">Controle de parenteses</param>
        /// <param name="pSqlOperator">Operador SQL</param>
        public QueryDTO(object pValue, string pFieldStart, string pFieldFinish, QueryType pQueryType,
            ParenthesesType pParenthesesType, SqlOperator pSqlOperator)
            : this(pValue, pFieldStart, pFieldFinish, pQueryType)
        {
            // Name stays null for BetweenFields. GetSQLFilter renders this item as "value BETWEEN
            // FieldStart AND FieldFinish" and never reads Name.
            this.SqlOperator = pSqlOperator;
            this.ParenthesesType = pParenthesesType;
        }

        /// <summary>
        /// Construtor do objeto para BetweenFields
        /// </summary>
        /// <param name="pValue">Valor passado</param>
        /// <param name="pFieldStart">Campo inicial</param>
        /// <param name="pFieldFinish">Campo final</param>
        /// <param name="pQueryType">Tipo de query</param>
        public QueryDTO(object pValue, string pFieldStart, string pFieldFinish, QueryType pQueryType) :
            this()
        {
            // FieldStart and FieldFinish are written into the SQL as raw text, so they must be
            // column expressions. Value is the literal that is compared against them.
            this.Value = pValue;
            this.FieldStart = pFieldStart;
            this.FieldFinish = pFieldFinish;
            this.QueryType = pQueryType;
        }
        #endregion

        #region === Overloads do construtor para Values ===

        /// <summary>
        /// Construtor do objeto para Values
        /// </summary>
        /// <param name="pName">Nome na SP</param>
        /// <param name="pValueStart">Valor inicial</param>
        /// <param name="pValueFinish">Valor final</param>
        /// <param name="pQueryType">Tipo de query</param>
        public QueryDTO(string pName, object pValueStart, object pValueFinish, QueryType pQueryType) :
            this()
        {
            // BetweenValues and NotBetweenValues read only ValueStart and ValueFinish. Value stays
            // null with this constructor.
            this.Name = pName;
            this.ValueStart = pValueStart;
            this.ValueFinish = pValueFinish;
            this.QueryType = pQueryType;
        }
        #endregion

        #region === Overloads do construtor ===

        /// <summary>
        /// Overload do construtor, agora passando com QueryType padrão (Equal) e o ParameterDirection também
        /// </summary>
        /// <param name="pName"></param>
        /// <param name="pValue"></param>
        public QueryDTO(string pName, object pValue)
            : this()
        {
            this.Name = pName;
            this.Value = pValue;
            this.QueryType = QueryType.Equal;
        }

        /// <summary>
        /// Construtor do objeto, manda um valor e o operador SQL
        /// </summary>
        /// <param name="pName"></param>
        /// <param name="pValue"></param>
        /// <param name="pSqlOperator"></param>
        public QueryDTO(string pName, object pValue, SqlOperator pSqlOperator)
            : this(pName, pValue)
        {
            // GetSQLFilter writes this operator in front of the next item, not this one. Or on
            // item A and nothing on item B gives "A OR B".
            this.SqlOperator = pSqlOperator;
        }

        /// <summary>
        /// Construtor do objeto, manda uma valor e parentesis
        /// </summary>
        /// <param name="pName"></param>
        /// <param name="pValue"></param>
        /// <param name="pParenthesesType"></param>
        public QueryDTO(string pName, object pValue, ParenthesesType pParenthesesType)
            : this(pName, pValue)
        {
            // Start writes "(" before this condition and End writes ")" after it. GetSQLFilter
            // resets the setting to None once it has been written.
            this.ParenthesesType = pParenthesesType;
        }

        /// <summary>
        /// Construtor do objeto, manda apenas parenteses, normalmente para fechamento
        /// </summary>
        /// <param name="pParenthesesType"></param>
        /// <param name="pOnlyAddParentheses"></param>
        public QueryDTO(ParenthesesType pParenthesesType, bool pOnlyAddParentheses)
            : this()
        {
            this.ParenthesesType = pParenthesesType;
            // When true, GetSQLFilter writes neither an operator nor a condition for this item,
            // only the parenthesis. For example, new QueryDTO(ParenthesesType.End, true) closes a
            // group that was opened by an earlier item.
            this.OnlyAddParentheses = pOnlyAddParentheses;
        }
        /// <summary>
        /// Construtor do objeto, manda um valor, parenteses e o operador SQL
        /// </summary>
        /// <param name="pName"></param>
        /// <param name="pValue"></param>
        /// <param name="pParenthesesType"></param>
        /// <param name="pSqlOperator"></param>
        public QueryDTO(string pName, object pValue, ParenthesesType pParenthesesType, SqlOperator pSqlOperator)
            : this(pName, pValue)
        {
            this.ParenthesesType = pParenthesesType;
            this.SqlOperator = pSqlOperator;
        }
        #endregion
        #region === Outros construtores ===

        /// <summary>
        /// Construtor do objeto com tamanho
        /// </summary>
        /// <param name="pName"></param>
        /// <param name="pValue"></param>
        /// <param name="pSize"></param>
        /// <param name="pDbType"></param>
        public QueryDTO(string pName, object pValue, int pSize, DbType pDbType) :
            this()
        {
            this.Name = pName;
            this.Value = pValue;
            // GetSQLFilter does not read Size or ParameterDirection. Both only matter where the
            // item is bound as a command parameter.
            this.Size = pSize;
            this.DbType = pDbType;
        }

        /// <summary>
        /// Construtor do objeto
        /// </summary>
        /// <param name="pName">Nome na SP</param>
        /// <param name="pValue">Valor passado</param>
        /// <param name="pDbType">Tipo do dado</param>
        public QueryDTO(string pName, object pValue, DbType pDbType) :
            this()
        {
            this.Name = pName;
            this.Value = pValue;
            this.DbType = pDbType;
        }

        /// <summary>
        /// Construtor do objeto
        /// </summary>
        /// <param name="pName">Nome na SP</param>
        /// <param name="pValue">Valor passado</param>
        /// <param name="pDbType">Tipo do dado</param>
        /// <param name="pParameterDirection">Tipo do parametro</param>
        public QueryDTO(string pName, object pValue, DbType pDbType, ParameterDirection pParameterDirection) :
            this()
        {
            this.Name = pName;
            this.Value = pValue;
            this.DbType = pDbType;
            this.ParameterDirection = pParameterDirection;
        }

        /// <summary>
        /// Construtor do objeto
        /// </summary>
        /// <param name="pName">Nome na SP</param>
        /// <param name="pValue">Valor passado</param>
        /// <param name="pSize">Tamanho</param>
        /// <param name="pDbType">Tipo do dado</param>
        /// <param name="pParameterDirection">Tipo do parametro</param>
        public QueryDTO(string pName, object pValue, int pSize, DbType pDbType, ParameterDirection pParameterDirection) :
            this()
        {
            this.Name = pName;
            this.Value = pValue;
            this.DbType = pDbType;
            this.ParameterDirection = pParameterDirection;
            this.Size = pSize;
        }

        /// <summary>
        /// Construtor do objeto para campos que retornam um valor (OUT)
        /// </summary>
        /// <param name="pName">Nome na SP</param>
        /// <param name="pSize">Tamanho</param>
        /// <param name="pDbType">Tipo do dado</param>
        /// <param name="pParameterDirection">Tipo do parametro</param>
        public QueryDTO(string pName, int pSize, DbType pDbType, ParameterDirection pParameterDirection) :
            this()
        {
            // No Value is set. This form suits Output parameters, whose value comes back from the
            // command.
            this.Name = pName;
            this.Size = pSize;
            this.DbType = pDbType;
            this.ParameterDirection = pParameterDirection;
        }

        /// <summary>
        /// Construtor do objeto para campos que retornam um valor sem size (OUT)
        /// </summary>
        /// <param name="pName">Nome na SP</param>
        /// <param name="pDbType">Tipo do dado</param>
        /// <param name="pParameterDirection">Tipo do parametro</param>
        public QueryDTO(string pName, DbType pDbType, ParameterDirection pParameterDirection) :
            this()
        {
            this.Name = pName;
            this.DbType = pDbType;
            this.ParameterDirection = pParameterDirection;
        }

        /// <summary>
        /// Construtor do objeto para campos que podem ser nulos
        /// </summary>
        /// <param name="pName">Nome na SP</param>      
        /// <param name="pDbType">Tipo do dado</param>
        /// <param name="pValue">Valor passado</param>
        /// <param name="pDirection">Tipo do parametro</param>
        public QueryDTO(string pName, DbType pDbType, object pValue, ParameterDirection pDirection)
        {
            // This constructor does not chain to this(), so QueryType keeps its enum zero value
            // rather than Equal.
            this.Name = pName;
            this.DbType = pDbType;
            this.Value = pValue;
            this.ParameterDirection = pDirection;

        }

        /// <summary>
        /// Construtor do objeto para campos que podem ser nulos
        /// </summary>
        /// <param name="pName">Nome do campo</param>
        /// <param name="pValue">Valor</param>
        /// <param name="pDirection">Direção do parametro na Stored Procedure. InputOutput, Input, Output é suporado. Valor padrão: Input</param>
        public QueryDTO(string pName, object pValue, ParameterDirection pDirection)
        {
            // This constructor also skips this(): QueryType stays at its enum zero value and
            // DbType at its zero value.
            this.Name = pName;
            this.Value = pValue;
            this.ParameterDirection = pDirection;

        }

        #endregion

        #region === Props do Parametro ===

        /// <summary>
        /// Nome do Parametro na SP
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Valor do Parametro
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Valor 1. Usado para expressões entre "AND"
        /// </summary>
        public object ValueStart { get; set; }

        /// <summary>
        /// Valor 2. Usado para expressões entre "AND"
        /// </summary>
        public object ValueFinish { get; set; }

        /// <summary>
        /// Campo a ser comparado no BetweenFields
        /// </summary>
        public string FieldStart { get; set; }

        /// <summary>
        /// Campo a ser comparado no BetweenFields
        /// </summary>
        public string FieldFinish { get; set; }

        /// <summary>
        /// Usado em queries com intervalo onde o "Apenas Mês" está marcado, forçando a não considerar o dia, apenas o mês e o ano
        /// </summary>
        public bool MustInsertAndInsideOr { get; set; }
        
        /// <summary>
        /// Tipo de query do parãmetro. Desconsiderado se o tipo for Value.
        /// </summary>
        public QueryType QueryType { get; set; }

        /// <summary>
        /// Tamanho máximo
        /// </summary>
        public int Size { get; set; }

        /// <summary>
        /// Tipo do DB
        /// </summary>
        public DbType DbType { get; set; }

        /// <summary>
        /// Direção do parâmetro (Input/Output/InputOutput)
        /// </summary>
        public ParameterDirection ParameterDirection { get; set; }

        /// <summary>
        /// Operadores SQL AND/OR
        /// </summary>
        public SqlOperator SqlOperator { get; set; }

        /// <summary>
        /// Controle de Parentesis
        /// </summary>
        public ParenthesesType ParenthesesType { get; set; }

        /// <summary>
        /// Controle de Parentesis
        /// </summary>
        public bool OnlyAddParentheses { get; set; }
        #endregion
    }
}
