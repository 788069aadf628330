/*
 * Serializable enums for query conditions: parenthesis grouping, the comparison kind (equality,
 * LIKE variants, BETWEEN, IN and field comparisons), and the SQL connector before a condition.
 */
using System;

namespace CysaNor.DAL
{
	[Serializable]
	public enum ParenthesesType
	{        
		None,
		Start,
		End
	}

	[Serializable]
	public enum QueryType
	{
        Equal,
        LikeStart,
        LikeEnd,
        LikeStartEnd,
        BetweenValues,
        NotBetweenValues,
        BetweenFields,
        NotEqual,
        In,
        NotIn,		
		ValueGreaterOrEqualField,
		ValueLessOrEqualField
	}

	[Serializable]
	public enum SqlOperator
	{
        None,
        Where,
        And,
        Or
	}
}
