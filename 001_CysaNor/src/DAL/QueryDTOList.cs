/*
 * Builds the text of a SQL WHERE filter from an ordered list of QueryDTO entries and offers lookup
 * of entries by name. GetSQLFilter walks the list once and writes, for each entry, the joining
 * operator, an optional opening parenthesis, one comparison clause and an optional closing
 * parenthesis. String values are quoted with doubled single quotes, dates are formatted by
 * DataProvider and other values use invariant culture. Each entry's own SqlOperator decides how
 * the next entry is joined, so the order of the list is the order of the conditions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CysaNor.DAL.Provider;
using System.Text;


namespace CysaNor.DAL
{
    /// <summary>
    /// Coleção de Parâmetros para consultas de uma determinada tabela
    /// </summary>
    public class QueryDTOList : List<QueryDTO>
    {
        /// <summary>
        /// Lista de parâmetros com banco de dados aberto para definir o formato das strings e etc
        /// </summary>
        public IDataProvider DataProvider { get; set; }

        /// <summary>
        /// Indexador
        /// </summary>
        /// <param name="pName"></param>
        /// <returns></returns>
        public QueryDTO this[string pName]
        {
            get
            {
                // Matches on exact, case-sensitive Name equality and keeps list order, so with
                // duplicate names the first one added wins.
                var queryDTOGotten = from queryDTO in this where queryDTO.Name == pName select queryDTO;
                // When no entry has the name, ElementAt(0) on the empty sequence throws
                // ArgumentOutOfRangeException; use GetQueryDTOByName to get null instead.
                return queryDTOGotten.Take(1).ElementAt(0);
            }
        }

        /// <summary>
        /// Same first-match lookup as the indexer, but returns null instead of throwing when the
        /// name is absent.
        /// </summary>
        public QueryDTO GetQueryDTOByName(string pName)
        {
	        var queryDTOGotten = from queryDTO in this where queryDTO.Name == pName select queryDTO;
	        // The query is deferred, so it is evaluated here and again on the next line; the list
	        // must not change in between.
	        if (queryDTOGotten.Take(1).Count() > 0)
            {
                return queryDTOGotten.Take(1).ElementAt(0);
            }
	        return null;
        }

        /// <summary>
        /// Define os Operadores SQL como AND ou OR
        /// </summary>
        public SqlOperator SqlOperator { get; set; }

        /// <summary>
        /// Duplica as aspas simples de um valor texto para uso dentro de um literal SQL
        /// </summary>
        /// <param name="pValue"></param>
        /// <returns></returns>
        private static string EscapeString(string pValue)
        {
            // Doubling each quote keeps the value inside its SQL literal, e.g. it's becomes it''s;
            // null passes through as null.
            return pValue == null ? null : pValue.Replace("'", "''");
        }

        /// <summary>
        /// Pega o filtro completo em formato SQL para Select
        /// </summary>
        /// <returns></returns>
        public string GetSQLFilter()
        {
            //StringBuilder, usado pra melhorar performance
            StringBuilder whereClause = new StringBuilder();

            // These buffers are shared by all iterations, and each case assigns the ones it reads
            // before using them.
            string valueStartString = String.Empty;
            string valueFinishString = String.Empty;
            string valueString = String.Empty;
            // Starts as the list-level operator and is then replaced after every clause, so the
            // list-level value only joins the first clause.
            SqlOperator sqlOperator = SqlOperator;

            foreach (QueryDTO queryDTO in this)
            {
                // The operator is written before every clause, including the first, so the
                // returned text begins with " AND " or " OR " rather than with a condition.
                if (!queryDTO.OnlyAddParentheses)
                {
                    //adiciona o operador
                    whereClause.AppendLine(" " + sqlOperator + " ");
                }


                //iniciar parenteses caso a pessoa tenha pedido isto
                if (queryDTO.ParenthesesType == ParenthesesType.Start)
                {
                    // The parenthesis follows the operator, so a group reads AND ( A OR B ) and
                    // the operator sits outside the group.
                    whereClause.AppendLine(" ( ");
                }

                // Entries flagged OnlyAddParentheses add only their parenthesis: no operator, no
                // clause, and the pending operator for the next entry is left as it was.
                if (!queryDTO.OnlyAddParentheses)
                {
                    switch (queryDTO.QueryType)
                    {
                        case QueryType.Equal:
                            
                            if (queryDTO.DbType == System.Data.DbType.String)
                            {
		                        // A null string value is replaced in the entry itself, so after
		                        // this call the QueryDTO holds an empty string and the clause
		                        // becomes Name = ''.
		                        if (queryDTO.Value == null)
                                {
			                        queryDTO.Value = String.Empty;
		                        }
                                valueString = "'" + EscapeString(queryDTO.Value.ToString()) + "'";
                            }
                            else
                            {
                                // Non-string values, dates included, are written through invariant
                                // culture with no quotes, so 3.5 becomes 3.5 whatever the current
                                // culture.
                                valueString = Convert.ToString(queryDTO.Value, CultureInfo.InvariantCulture);
                            }

                            whereClause.AppendLine(queryDTO.Name + " = " + valueString);
                            break;
                        case QueryType.ValueGreaterOrEqualField:
                            if (queryDTO.DbType == System.Data.DbType.String)
                            {
                                valueString = "'" + EscapeString(queryDTO.Value.ToString()) + "'";
                            }
                            else if (queryDTO.DbType == System.Data.DbType.Date ||
                                queryDTO.DbType == System.Data.DbType.DateTime ||
                                queryDTO.DbType == System.Data.DbType.DateTime2)
                            {
                                // Date types need DataProvider to be set, because the provider
                                // decides how a date literal is written for its database.
                                valueString = this.DataProvider.GetDateTimeString(Convert.ToDateTime(queryDTO.Value));

                            }
                            else
                            {
                                valueString = Convert.ToString(queryDTO.Value, CultureInfo.InvariantCulture);
                                // Any comma in the text is turned into a dot, so a numeric value
                                // such as 1,5 is written as 1.5.
                                valueString = valueString.Replace(",", ".");
                            }

                            // The value stands on the left, so the clause is true when the field
                            // is at most the value, e.g. 10 >= Price.
                            whereClause.AppendLine(valueString + " >= " + queryDTO.Name);

                            break;
                        case QueryType.ValueLessOrEqualField:
                            if (queryDTO.DbType == System.Data.DbType.String)
                            {
                                valueString = "'" + EscapeString(queryDTO.Value.ToString()) + "'";
                            }
                            else if (queryDTO.DbType == System.Data.DbType.Date ||
                                queryDTO.DbType == System.Data.DbType.DateTime ||
                                queryDTO.DbType == System.Data.DbType.DateTime2)
                            {
                                valueString = this.DataProvider.GetDateTimeString(Convert.ToDateTime(queryDTO.Value));
                            }
                            else
                            {
                                valueString = Convert.ToString(queryDTO.Value, CultureInfo.InvariantCulture);
                                valueString = valueString.Replace(",", ".");
                            }

                            // Mirrors the case above: 10 <= Price is true when the field is at
                            // least the value.
                            whereClause.AppendLine(valueString + " <= " + queryDTO.Name);

                            break;
                        case QueryType.LikeStart:
                            //só funciona com DbType.String
                            if (queryDTO.DbType == System.Data.DbType.String)
                            {
                                // The wildcard goes after the text, matching fields that begin
                                // with it; the quotes are escaped before the % is added.
                                valueString = string.Format("'{0}%'", EscapeString(Convert.ToString(queryDTO.Value)));
                                // Only String entries produce a LIKE clause; for other types this
                                // case writes nothing after the operator.
                                whereClause.AppendLine(queryDTO.Name + " LIKE " + valueString);
                            }
                            break;
                        case QueryType.LikeEnd:
                            //só funciona com DbType.String
                            if (queryDTO.DbType == System.Data.DbType.String)
                            {
                                // The wildcard goes before the text, matching fields that end with
                                // it.
                                valueString = string.Format("'%{0}'", EscapeString(Convert.ToString(queryDTO.Value)));
                                whereClause.AppendLine(queryDTO.Name + " LIKE " + valueString);
                            }
                            break;
                        case QueryType.LikeStartEnd:
                            //só funciona com DbType.String
                            if (queryDTO.DbType == System.Data.DbType.String)
                            {
                                // Wildcards on both sides match the text anywhere in the field.
                                valueString = string.Format("'%{0}%'", EscapeString(Convert.ToString(queryDTO.Value)));
                                whereClause.AppendLine(queryDTO.Name + " LIKE " + valueString);
                            }
                            break;
                        // Uses ValueStart and ValueFinish rather than Value; both bounds are
                        // included by SQL BETWEEN.
                        case QueryType.BetweenValues:
                            if (queryDTO.DbType == System.Data.DbType.String)
                            {
                                valueStartString = "'" + EscapeString(queryDTO.ValueStart.ToString()) + "'";
                                valueFinishString = "'" + EscapeString(queryDTO.ValueFinish.ToString()) + "'";
                            }
                            else if (queryDTO.DbType == System.Data.DbType.Date ||
                                queryDTO.DbType == System.Data.DbType.DateTime ||
                                queryDTO.DbType == System.Data.DbType.DateTime2)
                            {
                                valueStartString = this.DataProvider.GetDateTimeString(Convert.ToDateTime(queryDTO.ValueStart));
                                valueFinishString = this.DataProvider.GetDateTimeString(Convert.ToDateTime(queryDTO.ValueFinish));

                            }
                            else
                            {
                                valueStartString = Convert.ToString(queryDTO.ValueStart, CultureInfo.InvariantCulture);
                                valueFinishString = Convert.ToString(queryDTO.ValueFinish, CultureInfo.InvariantCulture);
                            }

                            // Example: Name Age with bounds 18 and 30 writes Age BETWEEN 18 AND
                            // 30.
                            whereClause.AppendLine(queryDTO.Name + " BETWEEN " + valueStartString + " AND " + valueFinishString);
                            break;
                        case QueryType.NotBetweenValues:
                            if (queryDTO.DbType == System.Data.DbType.String)
                            {
                                valueStartString = "'" + EscapeString(queryDTO.ValueStart.ToString()) + "'";
                                valueFinishString = "'" + EscapeString(queryDTO.ValueFinish.ToString()) + "'";
                            }
                            else if (queryDTO.DbType == System.Data.DbType.Date ||
                                queryDTO.DbType == System.Data.DbType.DateTime ||
                                queryDTO.DbType == System.Data.DbType.DateTime2)
                            {
                                valueStartString = this.DataProvider.GetDateTimeString(Convert.ToDateTime(queryDTO.ValueStart));
                                valueFinishString = this.DataProvider.GetDateTimeString(Convert.ToDateTime(queryDTO.ValueFinish));

                            }
                            else
                            {
                                valueStartString = Convert.ToString(queryDTO.ValueStart, CultureInfo.InvariantCulture);
                                valueFinishString = Convert.ToString(queryDTO.ValueFinish, CultureInfo.InvariantCulture);
                            }

                            // Same formatting as BetweenValues, written with NOT BETWEEN.
                            whereClause.AppendLine(queryDTO.Name + " NOT BETWEEN " + valueStartString + " AND " + valueFinishString);

                            break;
                        // Here the value is tested against a range bounded by two columns, e.g. 5
                        // BETWEEN MinQty AND MaxQty.
                        case QueryType.BetweenFields:
                            // Field names are used as they are unless the Time branch below
                            // replaces them.
                            valueStartString = queryDTO.FieldStart;
                            valueFinishString = queryDTO.FieldFinish;

                            if (queryDTO.DbType == System.Data.DbType.String)
                            {
                                valueString = "'" + EscapeString(queryDTO.Value.ToString()) + "'";
                            }
                            else if (queryDTO.DbType == System.Data.DbType.Date ||
                                queryDTO.DbType == System.Data.DbType.DateTime ||
                                queryDTO.DbType == System.Data.DbType.DateTime2)
                            {
                                valueString = this.DataProvider.GetDateTimeString(Convert.ToDateTime(queryDTO.Value));

                            }
                            else if ( queryDTO.DbType == System.Data.DbType.Time )
                            {
                                // For Time the two bounding fields are wrapped by the provider's
                                // own field formatting, and the value is written as plain
                                // invariant text.
                                valueStartString = this.DataProvider.GetFieldFormattedAsString(queryDTO.FieldStart);
                                valueFinishString = this.DataProvider.GetFieldFormattedAsString(queryDTO.FieldFinish);                                 
                                valueString = Convert.ToString(queryDTO.Value, CultureInfo.InvariantCulture);
                            }
                            else 
                            {
                                valueString = Convert.ToString(queryDTO.Value, CultureInfo.InvariantCulture);
                                valueString = valueString.Replace(",", ".");
                            }

                            // Unlike the other cases the value comes first, followed by the two
                            // field names.
                            whereClause.AppendLine(valueString + " BETWEEN " + valueStartString + " AND " + valueFinishString);

                            break;
                        case QueryType.NotEqual:
                            if (queryDTO.DbType == System.Data.DbType.String)
                            {
                                valueString = "'" + EscapeString(queryDTO.Value.ToString()) + "'";
                            }
                            else
                            {
                                valueString = Convert.ToString(queryDTO.Value, CultureInfo.InvariantCulture);
                            }

                            // Same value formatting as Equal, with <> as the comparison.
                            whereClause.AppendLine(queryDTO.Name + " <> " + valueString);
                            break;
                        case QueryType.In:
                            // The value's text is inserted as is, so it must already carry its own
                            // parentheses, quoting and separators, e.g. (1, 2, 3).
                            valueString = queryDTO.Value.ToString();

                            whereClause.AppendLine(queryDTO.Name + " IN " + valueString);
                            break;
                        case QueryType.NotIn:
                            // Same raw insertion as In, written with NOT IN.
                            valueString = queryDTO.Value.ToString();

                            whereClause.AppendLine(queryDTO.Name + " NOT IN " + valueString);
                            break;
                    }

                    //set do operador
                    if (queryDTO.SqlOperator == SqlOperator.Or)
                    {
                        // The operator stored on this entry joins it to the next entry: entries A
                        // marked Or and B give A OR B.
                        sqlOperator = SqlOperator.Or;
                    }
                    else
                    {
                        // Any value other than Or, including an unset one, falls back to AND for
                        // the next join.
                        sqlOperator = SqlOperator.And;
                    }
                }//!queryDTO.OnlyAddParentheses)

                //fechar parenteses caso a pessoa tenha pedido isto
                if (queryDTO.ParenthesesType == ParenthesesType.End)
                {
                    // Closes after the clause, so an entry that both starts and ends a group wraps
                    // only itself.
                    whereClause.AppendLine(" ) ");
                }

            }


            // Each fragment was added with AppendLine, so the filter spans several lines; SQL
            // treats those line breaks as plain whitespace.
            return whereClause.ToString();
        }
    }
}
